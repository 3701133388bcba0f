// Stand-in for the option objects of the SpiceLogic WinHTMLEditor control, written from the designer code that
// sets them (subiekt2sklep s_opis, allegro_api a_opis). They hold what they are given.
using System.Drawing;

namespace SpiceLogic.HtmlEditorControl.Domain.BOs.UserOptions
{
    /// <summary>Where remote resources (images) are uploaded by FTP.</summary>
    public class FTPSettings
    {
        public enum ConnectionModes
        {
            Active,
            Passive
        }

        public ConnectionModes ConnectionMode { get; set; }
        public string Host { get; set; }
        public int? Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string RemoteFolderPath { get; set; }
        public string UrlOfTheRemoteFolderPath { get; set; }
        public int Timeout { get; set; }
    }

    public class UserOption
    {
        public enum ImageStorage
        {
            CopyToFilesFolder
        }

        public UserOption()
        {
            FTPSettingsForRemoteResources = new FTPSettings();
        }

        public bool ConvertFileUrlsToLocalPaths { get; set; }
        public string CustomDOCTYPE { get; set; }
        public Font FooterTagNavigatorFont { get; set; }
        public Color FooterTagNavigatorTextColor { get; set; }
        public FTPSettings FTPSettingsForRemoteResources { get; private set; }
        public ImageStorage PasteImageFromClipboardBehavior { get; set; }
    }
}

namespace SpiceLogic.HtmlEditorControl.Domain.DesignTime
{
    /// <summary>Spelling dictionary files.</summary>
    public class DictionaryFileInfo
    {
        public string DictionaryFilePath { get; set; }
        public string AffixFilePath { get; set; }
        public bool EnableUserDictionary { get; set; }
        public string UserDictionaryFilePath { get; set; }
    }
}

namespace SpiceLogic.HtmlEditorControl.Domain.BOs
{
    using SpiceLogic.HtmlEditorControl.Domain.DesignTime;

    public class SpellCheckOptions
    {
        public string CurlyUnderlineImageFilePath { get; set; }
        public DictionaryFileInfo DictionaryFile { get; set; }
        public string NHunspellDllFolderPath { get; set; }
        public string WaitAlertMessage { get; set; }
    }
}
