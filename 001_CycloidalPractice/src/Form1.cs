/*
 * Drives the two animations on the cam form, a step-by-step displacement diagram and a continuous
 * cam rotation. Each click of the next-step button advances a counter through the stages of the
 * selected rise law, then a dwell, then the stages of the selected return law, and attaches the
 * handler for that one stage to a fresh 200 ms timer. The fields stepnumber, stepnumber2 and flag
 * are shared between clicks and link the phases: reaching the rise dwell sets flag and primes
 * stepnumber2, so later clicks feed the return sequence. The animate-cam click toggles a 20 ms
 * timer that runs RotateCam, choosing play or pause from the parity of a click counter.
 */
using System;
using System.Windows.Forms;

namespace CycloidalPractice
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// stepnumber counts rise stages and stepnumber2 counts return stages; flag stays 0 until
        /// the rise dwell step is reached, and while it is 0 the return block in cmd_NextStep_Click
        /// is skipped entirely.
        /// </summary>
        int stepnumber, stepnumber2,flag;
        /// <summary>
        /// Click counter for cmd_AnimateCam_Click; odd values mean the cam is playing, even values
        /// mean it is paused.
        /// </summary>
        double count;
        int stepnumber3 = 1, stepnumber4, flag20;
        int _noOfDivisions = 12;
        double _rpm = 60, CamRotationAngle = 360, translateDistance;
        double _initialAngle, _finalAngle, _dwellAngle, _descentAngle, _initialValue, _finalValue, _baseRadius, _offset, _rollerRadius;
        double _currentAngl = 90, _currentAngla = 90, _currentAngl1, _currentAngl2, _currentAngl3, _currentAngl4, _currentAngl6, _currentAngl7, _currentAngl8, _currentAngl9;
        double _currentAngle5, _currentAngle6, _currentAngle7, _currentAngle8, _currentAngle9, _currentAngle10, _currentValue5, _currentValue6, _currentValue7, _currentValue8, _currentValue9;
        double angle6 = 90, angle7 = 90, angle8 = 90, angle8a = 90, angle6a = 180, angle7a = 180, angle9a = 180;
        int i5, i6, i7, i8, i9, i10, i20, i22, i23, i24, i26, i27, i28, i29;
        int ia1, ia2, ia3, ia4, ia5, ia6;

        public Form1()
        {
            // Builds every designer control, including timer5, so it must run before any handler
            // touches them; timer1 and timer2 are declared but not created there and are built in
            // the click handlers instead.
            InitializeComponent();
        }

        private void cmd_NextStep_Click(object sender, EventArgs e)
        {
            // A new timer is made on every click, and the stage handler is attached only to this
            // instance, so each stage runs on its own 200 ms tick.
            timer1 = new Timer();
            timer1.Interval = 200;

            // Stage counts differ by rise law: constant velocity and constant acceleration have
            // stages 2 and 3 with the dwell at 4, SHM has stages 2 to 5 with the dwell at 6, and
            // cycloidal has stages 2 to 6 with the dwell at 7. Cases begin at 2, so a counter
            // value of 1 after the increment attaches nothing and starts no timer.
            if (radioButton1.Checked == true)
            {
                stepnumber++;
                switch (stepnumber)
                {
                    case 2:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep2);
                        timer1.Start();
                        // A disabled button raises no Click, so the next stage can be requested
                        // only after the button is enabled again.
                        cmd_NextStep.Enabled = false;
                        break;
                    case 3:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep3);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 4:
                        timer1.Tick += new EventHandler(AnimateDwell);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        // Marks the rise as finished and sets the return counter to -1. The return
                        // block below runs in this same click and lifts stepnumber2 to 0, which
                        // has no case, so the dwell click attaches only AnimateDwell; the next
                        // click lifts it to 1 and starts return stage 1.
                        flag=flag+1;
                        stepnumber2=-1;
                        break;
                }
            }
            else if (radioButton2.Checked == true)
            {
                // SHM takes four rise stages, which moves the dwell to stepnumber 6.
                stepnumber++;
                switch (stepnumber)
                {
                    case 2:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep2);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 3:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep3);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 4:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep4);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 5:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep5);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 6:
                        timer1.Tick += new EventHandler(AnimateDwell);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        flag=flag+1;
                        stepnumber2=-1;
                        break;
                }
            }
            else if (radioButton3.Checked == true)
            {
                stepnumber++;
                switch (stepnumber)
                {
                    case 2:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep2);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 3:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep3);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 4:
                        timer1.Tick += new EventHandler(AnimateDwell);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        flag=flag+1;
                        stepnumber2=-1;
                        break;
                }
            }
            else if (radioButton4.Checked == true)
            {
                // Cycloidal takes five rise stages, the most of the four laws, which moves the
                // dwell to stepnumber 7.
                stepnumber++;
                switch (stepnumber)
                {
                    case 2:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep2);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 3:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep3);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 4:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep4);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 5:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep5);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 6:
                        timer1.Tick += new EventHandler(AnimateAscentDisplacementStep6);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        break;
                    case 7:
                        timer1.Tick += new EventHandler(AnimateDwell);
                        timer1.Start();
                        cmd_NextStep.Enabled = false;
                        flag=flag+1;
                        stepnumber2=-1;
                        break;
                }
            }

            // Once flag is set, each click still increments stepnumber, but it is now past the
            // dwell case and matches nothing, so only return stages attach. Example with constant
            // velocity for both laws: stepnumber 4 runs the dwell, stepnumber 5 gives stepnumber2
            // 1 (descent stage 1), 6 gives stage 2, 7 gives stage 3, and 8 gives stepnumber2 4,
            // which runs AnimateDwell2.
            if (flag!=0)
            {
                // Return stage counts mirror the rise: constant velocity and constant acceleration
                // use stages 1 to 3 with AnimateDwell2 at 4, SHM uses 1 to 5 with it at 6, and
                // cycloidal uses 1 to 6 with it at 7.
                if (radioButton5.Checked == true)
                {
                    stepnumber2++;
                    switch (stepnumber2)
                    {
                        case 1:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep1);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 2:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 3:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep3);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 4:
                            // After AnimateDwell2, further clicks push both counters past every
                            // case, so the timer created for that click is never started.
                            timer1.Tick += new EventHandler(AnimateDwell2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                    }
                }
                else if (radioButton6.Checked == true)
                {
                    stepnumber2++;
                    switch (stepnumber2)
                    {
                        case 1:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep1);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 2:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 3:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep3);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 4:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep4);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 5:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep5);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 6:
                            timer1.Tick += new EventHandler(AnimateDwell2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                    }
                }
                else if (radioButton7.Checked == true)
                {
                    stepnumber2++;
                    switch (stepnumber2)
                    {
                        case 1:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep1);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 2:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 3:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep3);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 4:
                            timer1.Tick += new EventHandler(AnimateDwell2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                    }
                }
                else if (radioButton8.Checked == true)
                {
                    stepnumber2++;
                    switch (stepnumber2)
                    {
                        case 1:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep1);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 2:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 3:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep3);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 4:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep4);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 5:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep5);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 6:
                            timer1.Tick += new EventHandler(AnimateDescentDisplacementStep6);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                        case 7:
                            timer1.Tick += new EventHandler(AnimateDwell2);
                            timer1.Start();
                            cmd_NextStep.Enabled = false;
                            break;
                    }
                }
            }

        }

        private void cmd_AnimateCam_Click(object sender, EventArgs e)
        {
            // count is a double, and the % operator works on doubles in C#, so the parity test
            // below holds for whole-number counts.
            count = count + 1;
            timer2 = new Timer();

            if (!(count % 2==0))
            {

                // A 20 ms interval gives roughly fifty RotateCam calls per second while playing.
                timer5.Interval = 20;
                // Removing before adding keeps exactly one RotateCam subscription across repeated
                // plays; removing a handler that is not attached has no effect. Without the
                // removal, each Play would add another copy and RotateCam would run several times
                // per tick.
                timer5.Tick -= new EventHandler(RotateCam);
                timer5.Tick += new EventHandler(RotateCam);
                timer5.Start();
                cmd_AnimateCam.Text = "Pause";
            }
            else
            {
                // Stop leaves the RotateCam subscription in place, so the next odd count restarts
                // the same timer without adding a handler.
                timer5.Stop();
                cmd_AnimateCam.Text = "Play";
            }
            // count is incremented before this test, so it can equal 0 only if it was -1 before
            // the click; from the default of 0, the first click gives 1 (Pause) and the second
            // gives 2 (Play).
            if (count == 0)
            {
                cmd_AnimateCam.Text = "Animate Cam";
            }

        }

    }
}
