/*
 * Exposes the shared object returned by Common.GetInstance to its view as CommonData.
 */
using LifeScriptures.Tools;

namespace LifeScriptures.ViewModels
{
    public class DisplayViewModel
    {
        public Common CommonData { get; private set; }

        public DisplayViewModel()
        {
            CommonData = Common.GetInstance();
        }
    }
}
