/*
    Point of this script is to call implementation of Standalone file browser compiled for specific platform
*/

using System;
using System.Runtime.InteropServices;          //DllImport
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Ookii.Dialogs;

namespace SFB
{
    /// <summary>
    /// Pairs a display name with extensions written without a leading dot, since
    /// GetFilterFromFileExtensionList adds the "*." itself.
    /// </summary>
    public struct ExtensionFilter
    {
        public string Name;
        public string[] Extensions;

        public ExtensionFilter(string filterName, params string[] filterExtensions)
        {
            Name = filterName;
            Extensions = filterExtensions;
        }
    }

    public class StandaloneFileBrowser
    {
        /// <summary>
        /// Every static panel call forwards to this wrapper, which the static constructor always
        /// sets to the Windows implementation before first use.
        /// </summary>
        static IStandaloneFileBrowser _platformWrapper = null;

        static StandaloneFileBrowser()
        {
            _platformWrapper = new StandaloneFileBrowserWindows();
        }

        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect)
        {
            // A non-empty extension becomes one filter with an empty name; null or empty means no
            // filter, so the dialog gets an empty Filter.
            ExtensionFilter[] extensions = (string.IsNullOrEmpty(extension)) ? null : new[] { new ExtensionFilter("", extension) };
            return OpenFilePanel(title, directory, extensions, multiselect);
        }

        public static string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect)
        {
            return _platformWrapper.OpenFilePanel(title, directory, extensions, multiselect);
        }

        public static string[] OpenFolderPanel(string title, string directory, bool multiselect)
        {
            return _platformWrapper.OpenFolderPanel(title, directory, multiselect);
        }

        public static string SaveFilePanel(string title, string directory, string defaultName, string extension)
        {
            ExtensionFilter[] extensions = (string.IsNullOrEmpty(extension)) ? null : new[] { new ExtensionFilter("", extension) };
            return SaveFilePanel(title, directory, defaultName, extensions);
        }

        public static string SaveFilePanel(string title, string directory, string defaultName, ExtensionFilter[] extensions)
        {
            return _platformWrapper.SaveFilePanel(title, directory, defaultName, extensions);
        }
    }

    /// <summary>
    /// Adapts a raw window handle to IWin32Window so a dialog can be shown with that window as its
    /// owner.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        private IntPtr _hwnd;
    }

    public class StandaloneFileBrowserWindows : IStandaloneFileBrowser
    {
        /// <summary>
        /// Returns the handle of the active window attached to the calling thread, which is used
        /// below as the owner of each dialog.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetActiveWindow();

        public string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect)
        {
            VistaOpenFileDialog openFileBrowser = new VistaOpenFileDialog();
            openFileBrowser.Title = title;
            if (extensions != null)
            {
                openFileBrowser.Filter = GetFilterFromFileExtensionList(extensions);
                // FilterIndex is 1-based, so 1 selects the first filter in the list.
                openFileBrowser.FilterIndex = 1;
            }
            else
            {
                openFileBrowser.Filter = string.Empty;
            }
            openFileBrowser.Multiselect = multiselect;


            if (!string.IsNullOrEmpty(directory))
            {
                openFileBrowser.FileName = GetDirectoryPath(directory);
            }
            DialogResult result = openFileBrowser.ShowDialog(new WindowWrapper(GetActiveWindow()));

            // Cancel or any other non-OK result gives an empty array rather than null.
            var filenames = result == DialogResult.OK ? openFileBrowser.FileNames : new string[0];

            openFileBrowser.Dispose();
            return filenames;
        }

        public string[] OpenFolderPanel(string title, string directory, bool multiselect)
        {
            VistaFolderBrowserDialog folderBrowser = new VistaFolderBrowserDialog();
            folderBrowser.Description = title;
            if (!string.IsNullOrEmpty(directory))
            {
                folderBrowser.SelectedPath = GetDirectoryPath(directory);
            }
            DialogResult result = folderBrowser.ShowDialog(new WindowWrapper(GetActiveWindow()));

            // On OK the single chosen folder is returned as a one-element array; otherwise the
            // array is empty.
            var filenames = result == DialogResult.OK ? new[] { folderBrowser.SelectedPath } : new string[0];

            folderBrowser.Dispose();
            return filenames;
        }

        public string SaveFilePanel(string title, string directory, string defaultName, ExtensionFilter[] extensions)
        {
            VistaSaveFileDialog fileBrowser = new VistaSaveFileDialog();
            fileBrowser.Title = title;
            string defaultPath = "";
            if (!string.IsNullOrEmpty(directory))
            {
                defaultPath = GetDirectoryPath(directory);
            }

            // The name is appended straight onto the path that GetDirectoryPath ends with a
            // separator: directory "C:\Docs" and name "report" give "C:\Docs\report", and with no
            // directory the name is used alone.
            if (!string.IsNullOrEmpty(defaultName))
            {
                defaultPath += defaultName;
            }
            fileBrowser.FileName = defaultPath;

            if (extensions != null)
            {
                fileBrowser.Filter = GetFilterFromFileExtensionList(extensions);
                fileBrowser.FilterIndex = 1;
                // The default extension is the first extension of the first filter, so extensions
                // must hold at least one filter with at least one extension or this indexing
                // throws.
                fileBrowser.DefaultExt = extensions[0].Extensions[0];
                fileBrowser.AddExtension = true;
            }
            else
            {
                fileBrowser.DefaultExt = string.Empty;
                fileBrowser.Filter = string.Empty;
                fileBrowser.AddExtension = false;
            }
            DialogResult result = fileBrowser.ShowDialog(new WindowWrapper(GetActiveWindow()));


            // A cancelled save returns an empty string, not null.
            var filename = result == DialogResult.OK ? fileBrowser.FileName : "";

            fileBrowser.Dispose();
            return filename;
        }

        /// <summary>
        /// Builds a Windows dialog filter of label|pattern pairs: one filter "Images" with "png"
        /// and "jpg" yields "Images(*.png,*.jpg) |*.png; *.jpg; ". An empty extensions array leaves
        /// an empty string, and the final Remove then throws.
        /// </summary>
        private static string GetFilterFromFileExtensionList(ExtensionFilter[] extensions)
        {
            string filterString = "";
            foreach (var filter in extensions)
            {
                filterString += filter.Name + "(";
                foreach (var ext in filter.Extensions)
                {
                    filterString += "*." + ext + ",";
                }
                // Drops the trailing comma after the last pattern in the label.
                filterString = filterString.Remove(filterString.Length - 1);
                filterString += ") |";
                foreach (var ext in filter.Extensions)
                {
                    filterString += "*." + ext + "; ";
                }
                filterString += "|";
            }
            // Drops the last "|" so the string does not end with an empty pair.
            filterString = filterString.Remove(filterString.Length - 1);
            return filterString;
        }

        /// <summary>
        /// Turns a relative or absolute directory into a full path ending in the platform
        /// separator: with working directory C:\Game, "Assets" becomes "C:\Game\Assets\". Appending
        /// "\" first makes GetDirectoryName treat the last segment as a folder instead of stripping
        /// it as a file name.
        /// </summary>
        private static string GetDirectoryPath(string directory)
        {
            directory = Path.GetFullPath(directory);
            if (!directory.EndsWith("\\"))
            {
                directory += "\\";
            }
            return Path.GetDirectoryName(directory) + Path.DirectorySeparatorChar;
        }
    }
}
