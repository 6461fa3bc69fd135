/*
 * Steps a cam animation forward one phase per button click. Each click builds a fresh 20 ms
 * Windows Forms timer and attaches one animation handler, chosen from counters kept on the form
 * between clicks. The counter stepnumber3 walks the rise phases and stepnumber4 walks the descent
 * phases, while flag20 marks that the rise has reached its dwell. radioButton9 and radioButton10
 * pick a shorter or a longer sequence, and a nonzero offset adds the AnimateCamStep1a phase at the
 * front. The closing descent dwell resets all three counters, so the next click starts the rise
 * again.
 */
using System;
using System.Windows.Forms;

namespace CycloidalPractice
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components, so it is checked before
            // disposing; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each call advances at most one ascent step and one descent step. When the counter value
        /// matches no case, timer3 is still created but never started.
        /// </summary>
        private void cmd_NextStepCam_Click(object sender, EventArgs e)
        {
            // create new timer each click to animate a single step
            timer3 = new Timer();
            // Once started, the timer raises Tick on the UI thread every 20 ms until it is
            // stopped.
            timer3.Interval = 20;

            _offset = Convert.ToDouble(txtOffset.Text);

            if (radioButton9.Checked)
            {
                // stepnumber3 is incremented before the switch, so the cases start at 2: after a
                // reset to 1, the next click lands on case 2. With zero offset this gives 2→Step2,
                // 3→Step3 and 4→Dwell.
                stepnumber3++;
                if (_offset == 0.0)
                {
                    switch (stepnumber3)
                    {
                        case 2:
                            timer3.Tick += new EventHandler(AnimateCamStep2);
                            timer3.Start();
                            // Disabling the button keeps further clicks from moving the counters
                            // while this step's handler is attached; nothing in this method
                            // enables it again.
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 3:
                            timer3.Tick += new EventHandler(AnimateCamStep3);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 4:
                            timer3.Tick += new EventHandler(AnimateCamDwell);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            flag20++;
                            // This decrement cancels the increment the descent block below applies
                            // in this same click, because flag20 has just become nonzero. From 0,
                            // stepnumber4 goes to -1 and then back to 0, which matches no descent
                            // case, so only the dwell runs now and AnimateCamDescentStep1 waits
                            // for the next click.
                            stepnumber4 = stepnumber4 - 1;
                            break;
                    }
                }
                else
                {
                    // A nonzero offset puts AnimateCamStep1a first and shifts every later phase
                    // one count higher, so the dwell comes at 5 instead of 4.
                    switch (stepnumber3)
                    {
                        case 2:
                            timer3.Tick += new EventHandler(AnimateCamStep1a);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 3:
                            timer3.Tick += new EventHandler(AnimateCamStep2);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 4:
                            timer3.Tick += new EventHandler(AnimateCamStep3);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 5:
                            timer3.Tick += new EventHandler(AnimateCamDwell);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            flag20++;
                            stepnumber4 = stepnumber4 - 1;
                            break;
                    }
                }
            }
            else if (radioButton10.Checked)
            {
                // radioButton10 adds AnimateCamStep4 before the dwell, so its rise is one step
                // longer than radioButton9's for the same offset.
                stepnumber3++;
                if (_offset == 0.0)
                {
                    switch (stepnumber3)
                    {
                        case 2:
                            timer3.Tick += new EventHandler(AnimateCamStep2);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 3:
                            timer3.Tick += new EventHandler(AnimateCamStep3);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 4:
                            timer3.Tick += new EventHandler(AnimateCamStep4);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 5:
                            timer3.Tick += new EventHandler(AnimateCamDwell);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            flag20++;
                            stepnumber4 = stepnumber4 - 1;
                            break;
                    }
                }
                else
                {
                    switch (stepnumber3)
                    {
                        case 2:
                            timer3.Tick += new EventHandler(AnimateCamStep1a);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 3:
                            timer3.Tick += new EventHandler(AnimateCamStep2);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 4:
                            timer3.Tick += new EventHandler(AnimateCamStep3);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 5:
                            timer3.Tick += new EventHandler(AnimateCamStep4);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 6:
                            timer3.Tick += new EventHandler(AnimateCamDwell);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            flag20++;
                            stepnumber4 = stepnumber4 - 1;
                            break;
                    }
                }
            }

            // Descent phase
            if (flag20 != 0)
            {
                // During descent stepnumber3 keeps rising past its last ascent case, for example
                // to 5, 6 and 7 for radioButton9 with zero offset. The ascent switch therefore
                // attaches nothing, and only this block picks a handler.
                if (radioButton9.Checked)
                {
                    stepnumber4++;
                    switch (stepnumber4)
                    {
                        case 1:
                            timer3.Tick += new EventHandler(AnimateCamDescentStep1);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 2:
                            timer3.Tick += new EventHandler(AnimateCamDescentStep2);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 3:
                            timer3.Tick += new EventHandler(AnimateCamDwell2);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            // stepnumber3 is set to 1 rather than 0 because the next click
                            // increments it to 2, the first ascent case. flag20 and stepnumber4
                            // return to zero, so this block is skipped until the next dwell.
                            stepnumber3 = 1;
                            flag20 = 0;
                            stepnumber4 = 0;
                            break;
                    }
                }
                else if (radioButton10.Checked)
                {
                    // radioButton10's descent has an extra AnimateCamDescentStep3, so its closing
                    // AnimateCamDwell2 and the counter reset come at 4 instead of 3.
                    stepnumber4++;
                    switch (stepnumber4)
                    {
                        case 1:
                            timer3.Tick += new EventHandler(AnimateCamDescentStep1);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 2:
                            timer3.Tick += new EventHandler(AnimateCamDescentStep2);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 3:
                            timer3.Tick += new EventHandler(AnimateCamDescentStep3);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            break;
                        case 4:
                            timer3.Tick += new EventHandler(AnimateCamDwell2);
                            timer3.Start();
                            cmd_NextStepCam.Enabled = false;
                            stepnumber3 = 1;
                            flag20 = 0;
                            stepnumber4 = 0;
                            break;
                    }
                }
            }
        }
    }
}
