// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how the focused row is coloured: with InvertSelection only its focus mark shows.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        public bool InvertSelection { get; set; }
    }
}
