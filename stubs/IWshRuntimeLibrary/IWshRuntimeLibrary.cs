// Stand-in for the Windows Script Host COM interop (IWshRuntimeLibrary), which cannot be had
// outside Windows. It holds only what DataFileGrp.CreateShortCut calls. Save() writes the link
// as a short text file naming the target path and the description, not as a Windows .lnk file.
using System.IO;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// シェル
    /// </summary>
    public interface IWshShell
    {
        object CreateShortcut(string PathLink);
    }

    /// <summary>
    /// シェル (ショートカットを作るだけ)
    /// </summary>
    public class WshShellClass : IWshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    /// <summary>
    /// ショートカット
    /// </summary>
    public interface IWshShortcut
    {
        string Description { get; set; }
        string TargetPath { get; set; }
        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        private string sPathLink;   //!< ショートカットのパス

        public WshShortcut(string sArgPathLink)
        {
            sPathLink = sArgPathLink;
        }

        public string Description { get; set; }

        public string TargetPath { get; set; }

        /// <summary>
        /// ショートカットファイルを書き込む
        /// </summary>
        public void Save()
        {
            File.WriteAllText(sPathLink, "TargetPath=" + TargetPath + "\nDescription=" + Description + "\n");
        }
    }
}
