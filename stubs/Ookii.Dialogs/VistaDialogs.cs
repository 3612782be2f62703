// Stand-in for Ookii.Dialogs (Windows-only library, not available here): hands on to Mono's Windows Forms dialogs.
using System;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    public abstract class VistaFileDialog : IDisposable
    {
        protected readonly FileDialog dialog;

        protected VistaFileDialog(FileDialog dialog)
        {
            this.dialog = dialog;
        }

        public string Title { get => dialog.Title; set => dialog.Title = value; }
        public string Filter { get => dialog.Filter; set => dialog.Filter = value; }
        public int FilterIndex { get => dialog.FilterIndex; set => dialog.FilterIndex = value; }
        public string FileName { get => dialog.FileName; set => dialog.FileName = value; }
        public string[] FileNames => dialog.FileNames;
        public string DefaultExt { get => dialog.DefaultExt; set => dialog.DefaultExt = value; }
        public bool AddExtension { get => dialog.AddExtension; set => dialog.AddExtension = value; }

        public DialogResult ShowDialog(IWin32Window owner) => dialog.ShowDialog(owner);

        public void Dispose() => dialog.Dispose();
    }

    public class VistaOpenFileDialog : VistaFileDialog
    {
        public VistaOpenFileDialog() : base(new OpenFileDialog())
        {
        }

        public bool Multiselect { get => ((OpenFileDialog)dialog).Multiselect; set => ((OpenFileDialog)dialog).Multiselect = value; }
    }

    public class VistaSaveFileDialog : VistaFileDialog
    {
        public VistaSaveFileDialog() : base(new SaveFileDialog())
        {
        }
    }

    /// <summary>
    /// Windows Forms' tree-view FolderBrowserDialog is shown here, unlike Ookii's class, which
    /// shows the Vista-style folder picker where the system supports it.
    /// </summary>
    public class VistaFolderBrowserDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public string Description { get => dialog.Description; set => dialog.Description = value; }
        public string SelectedPath { get => dialog.SelectedPath; set => dialog.SelectedPath = value; }

        public DialogResult ShowDialog(IWin32Window owner) => dialog.ShowDialog(owner);

        public void Dispose() => dialog.Dispose();
    }
}
