using System.Windows.Forms;

namespace CycloidalPractice
{
    partial class Form1
    {
        private Button cmd_AnimateCam;
        private Button cmd_NextStep;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private RadioButton radioButton3;
    private RadioButton radioButton4;
    private RadioButton radioButton5;
    private RadioButton radioButton6;
    private RadioButton radioButton7;
    private RadioButton radioButton8;
    private Timer timer1;
    private Timer timer2;
    private Timer timer5;
    }
}
