// Stands in for Chilkat's Tar component (a paid component that works only once unlocked). Plain stand-in:
// no unlock code is accepted, so the component stays locked and its methods do nothing and answer false.
namespace Chilkat
{
    public class Tar
    {
        public string WriteFormat { get; set; }

        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public bool AddDirRoot(string dirPath)
        {
            return false;
        }

        public bool WriteTarGz(string tarGzPath)
        {
            return false;
        }
    }
}
