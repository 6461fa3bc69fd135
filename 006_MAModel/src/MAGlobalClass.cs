/*
 * Application-wide static state shared by the model classes: the active assembly, whose timeList
 * the joint classes read as plot times, display colors, trace settings and angle conversion
 * helpers. Colors come from a 20-entry palette handed out in turn by GetRandomColor. That needs
 * the list to be created first, by an instance constructor or the ColorList setter, and then
 * filled by PopulateColorList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MAModel
{
    public class MAGlobalClass
    {
       public static MAAssembly ActiveMechanism;
         public static Color BackgroundColor=Color.White;
       public static MainMechanisms SelectedMechanism;
        public static Color PinColor = Color.Brown;
        public static  bool ShowTrace = true;
        public static bool AlwaysShowTrace = true;

        //COLOR LIST//
        private static List<Color> colorList;
        private static int colorIndex;
        public static MAWorld World;

        public static JointTrajectory InputJointTrajectory;

        public static bool IsTracing = false;


        /// <summary>
        /// Multiplies by π/180, so 180 gives π and 90 gives about 1.5708.
        /// </summary>
        public static double DegreeToRadians(double _degree)
        {
            return (_degree * Math.PI / 180);
        }


        /// <summary>
        /// The inverse of DegreeToRadians: π gives 180.
        /// </summary>
        public static double RadiansToDegree(double _radians)
        {
            return (_radians * 180 / Math.PI);
        }

        public static List<Color> ColorList
        {
            get
            {
                return colorList;
            }
            set
            {
                colorList = value;
            }
        }

        public static int ColorIndex
        {
            get
            {
                return colorIndex;
            }
            set
            {
                colorIndex = value;
            }
        }

        public static List<MAPoints>TracePointList;
        public static List<MAPoints>TracePointList1;

        public static  bool PlayForward;

        public static int TraceStartFrame;

        /// <summary>
        /// The palette list is static, so each new instance replaces it with an empty list and
        /// drops any colors added before.
        /// </summary>
        public MAGlobalClass()
        {
            colorList = new List<Color>();
        }

        /// <summary>
        /// Appends to whatever list exists, so calling it twice yields 40 entries with every color
        /// repeated; if no list has been created yet, the call throws.
        /// </summary>
        public static void  PopulateColorList()
        {
           
            colorList.Add(Color.Aqua);
            colorList.Add(Color.Blue);
            colorList.Add(Color.Brown);

            colorList.Add(Color.Crimson);
            colorList.Add(Color.DarkCyan);
            colorList.Add(Color.DarkGreen);

            colorList.Add(Color.DarkMagenta);
            colorList.Add(Color.DarkViolet);
            colorList.Add(Color.ForestGreen);
            
            colorList.Add(Color.DarkRed);
            colorList.Add(Color.Gainsboro);
            colorList.Add(Color.Indigo);

            colorList.Add(Color.LimeGreen);
            colorList.Add(Color.Magenta);
            colorList.Add(Color.Maroon);

            colorList.Add(Color.OrangeRed);
            colorList.Add(Color.Pink);
            colorList.Add(Color.Red);
            
            colorList.Add(Color.Violet);
            colorList.Add(Color.YellowGreen);
        }

        public static Color GetRandomColor()
        {
         
            // Gray is returned only when colorIndex has been set to 20 or more from outside.
            Color randomColor = Color.Gray;
           
            if (colorIndex < 20)
            {
                randomColor = colorList[colorIndex];
                colorIndex++;
                // Wraps back to 0 once the index reaches 19: with the index at 18, the call
                // returns entry 18 and resets the index to 0.
                if (colorIndex==19)
                {
                    colorIndex = 0;
                }
            }
            return randomColor;    
        }
    }
}
