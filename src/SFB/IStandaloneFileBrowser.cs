/*
 * Contract for native file dialogs that open files, open folders or save a file.
 */
namespace SFB
{
	/// <summary>
	/// Open methods return an array of chosen paths; save returns one path.
	/// </summary>
	public interface IStandaloneFileBrowser
	{
		string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect);
		string[] OpenFolderPanel(string title, string directory, bool multiselect);
		string SaveFilePanel(string title, string directory, string defaultName, ExtensionFilter[] extensions);
	}
}
