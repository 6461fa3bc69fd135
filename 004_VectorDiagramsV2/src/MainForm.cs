namespace VectorDiagramsV2
{
    using System.Windows.Forms;

    // This part's main window (issue 5 writes it).
    public class MainForm : Form
    {
    }
}
