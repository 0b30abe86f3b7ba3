using LifeScriptures.Tools;

namespace LifeScriptures.ViewModels
{
    public class MainViewModel
    {
        public Common CommonData { get; private set; }

        /// <summary>
        /// Uses the same Common instance as DisplayViewModel.
        /// </summary>
        public MainViewModel()
        {
            CommonData = Common.GetInstance();
        }

        public string LicenceStat { get; set; }
    }
}
