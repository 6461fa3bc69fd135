/*
 * Computes plotting bounds from the endpoint coordinates of line segments or from the components
 * of vectors. The two segment constructors find the smallest and largest coordinate across both X
 * and Y. They widen that range and give a near-zero end an offset. The same range is written to
 * both the X and the Y bound fields (num1–num4). The vector constructor instead stores the raw
 * per-axis extremes in _Xmax, _Xmin, _Ymax and _Ymin. Each constructor fills only its own set of
 * fields and leaves the other set at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VectorDiagramsV2
{
    public class Sort
    {
        #region Pola klasy

        /// <summary>
        /// Backing fields for NumXmax, NumXmin, NumYmax and NumYmin, in that order; only the
        /// LineSegment constructors assign them.
        /// </summary>
        public double num1;
        public double num2;
        public double num3;
        public double num4;
        /// <summary>
        /// Backing fields for Xmax, Xmin, Ymax and Ymin; only the Vector constructor assigns them.
        /// </summary>
        public double _Xmax;
        public double _Xmin;
        public double _Ymax;
        public double _Ymin;

        #endregion

        
        #region Formy wlasciwosci

        public double NumXmax
        {
            get
            {
                return num1;
            }
            set
            {
                num1 = value;
            }
        }

        public double NumXmin
        {
            get
            {
                return num2;
            }
            set
            {
                num2 = value;
            }
        }

        public double NumYmax
        {
            get
            {
                return num3;
            }
            set
            {
                num3 = value;
            }
        }

        public double NumYmin
        {
            get
            {
                return num4;
            }
            set
            {
                num4 = value;
            }
        }

        public double Xmax
        {
            get 
            {
                return _Xmax;
            }
            set
            {
                _Xmax = value;
            }
        }

        public double Xmin
        {
            get 
            {
                return _Xmin;
            }
            set
            {
                _Xmin = value;
            }
        }

        public double Ymax
        {
            get 
            {
                return _Ymax;
            }
            set
            {
                _Ymax = value;
            }
        }

        public double Ymin
        {
            get 
            {
                return _Ymin;
            }
            set
            {
                _Ymin = value;
            }
        }

        #endregion

        /// <summary>
        /// Needs at least one segment; an empty list makes xmax[0] throw IndexOutOfRangeException.
        /// </summary>
        public Sort(List<LineSegment> _list)
        {
            double[] xmax = new double[_list.Count];
            double[] xmin = new double[_list.Count];


            // Point1 and Point2 X values go into separate arrays, so sorting each and taking its
            // first and last entries gives four candidate extremes.
            for (int i = 0; i < _list.Count; i++)
            {
                xmax[i] = _list[i].Point1.X;
                xmin[i] = _list[i].Point2.X;
            }

            Array.Sort(xmax);
            Array.Sort(xmin);

            // Sorting these four leaves the overall minimum X at index 0 and the maximum at index
            // 3.
            double[] xpom = { xmax[0], xmax[_list.Count - 1], xmin[0], xmin[_list.Count - 1] };
            Array.Sort(xpom);

            
            double[] ymax = new double[_list.Count];
            double[] ymin = new double[_list.Count];


            for (int i = 0; i < _list.Count; i++)
            {
                ymax[i] = _list[i].Point1.Y;
                ymin[i] = _list[i].Point2.Y;
            }

            Array.Sort(ymax);
            Array.Sort(ymin);

            double[] ypom = { ymax[0], ymax[_list.Count - 1], ymin[0], ymin[_list.Count - 1] };
            Array.Sort(ypom);

            // Mixing X and Y extremes means the result is one shared range covering both axes.
            double[] posort = { xpom[0], xpom[3], ypom[0], ypom[3] };
            // After this sort posort[0] is the global minimum and posort[3] the global maximum.
            // Next, the minimum is moved downward: a negative value is scaled by 1.5 and a
            // positive one is halved, so -2 becomes -3 and 2 becomes 1.
            Array.Sort(posort);
            
            //I przelicznik

            if (posort[0] < 0)
                posort[0] = 1.5 * posort[0];
            else if (posort[0] > 0)
                posort[0] = 0.5 * posort[0];

            // The maximum is moved upward: -2 becomes -1 and 4 becomes 6. A value of exactly zero
            // is left unchanged by both scalings.
            if (posort[3] < 0)
                posort[3] = 0.5 * posort[3];
            else if (posort[3] > 0)
                posort[3] = 1.5 * posort[3];

            //II przelicznik

            if (posort[0] >= -5e-05 && posort[0] <= 5e-05)
                posort[0] = posort[0] - 0.5 * posort[3];

            // The preceding step shifts a minimum within 5e-05 of zero down by half the maximum,
            // so min 0 with max 6 becomes -3. This step raises a near-zero maximum by half the
            // already adjusted minimum, so max 0 with min -3 becomes 1.5. When both ends are near
            // zero, neither moves much.
            if (posort[3] >= -5e-05 && posort[3] <= 5e-05)
                posort[3] = posort[3] - 0.5 * posort[0];

            // X and Y receive identical bounds, so both axes share one scale.
            num1 = posort[3];
            num2 = posort[0];
            num3 = num1;
            num4 = num2;
        }

        /// <summary>
        /// Same computation as the single-list constructor, over list1 and list2 taken together;
        /// the combined count must be at least one.
        /// </summary>
        public Sort(List<LineSegment> list1, List<LineSegment> list2)
        {
            int cnt1 = 0, cnt2 = 0, k = 0;

            double[] xmax = new double[list1.Count + list2.Count];
            double[] xmin = new double[list1.Count + list2.Count];
            double[] ymax = new double[list1.Count + list2.Count];
            double[] ymin = new double[list1.Count + list2.Count];

            // k indexes the combined array while cnt1 and cnt2 step through each list separately.
            // The counters are reset before every loop because each loop reads the lists from the
            // start.
            for (k = 0; k < list1.Count + list2.Count; k++)
            {
                if (k < list1.Count)
                {
                    // Reads the point1/point2 members rather than the Point1/Point2 properties
                    // used by the single-list constructor.
                    xmax[k] = list1[cnt1].point1.X;
                    cnt1++;
                }
                else
                {
                    xmax[k] = list2[cnt2].point1.X;
                    cnt2++;
                }
            }

            cnt1 = 0;
            cnt2 = 0;

            for (k = 0; k < list1.Count + list2.Count; k++)
            {
                if (k < list1.Count)
                {
                    xmin[k] = list1[cnt1].point2.X;
                    cnt1++;
                }
                else
                {
                    xmin[k] = list2[cnt2].point2.X;
                    cnt2++;
                }
            }

            Array.Sort(xmax);
            Array.Sort(xmin);

            // The extremes come from the first and last entries of the combined sorted arrays.
            double[] xpom = { xmax[0], xmax[list1.Count + list2.Count - 1], xmin[0], xmin[list1.Count + list2.Count - 1] };
            Array.Sort(xpom);



            cnt1 = 0;
            cnt2 = 0;

            for (k = 0; k < list1.Count + list2.Count; k++)
            {
                if (k < list1.Count)
                {
                    ymax[k] = list1[cnt1].point1.Y;
                    cnt1++;
                }
                else
                {
                    ymax[k] = list2[cnt2].point1.Y;
                    cnt2++;
                }
            }

            cnt1 = 0;
            cnt2 = 0;

            for (k = 0; k < list1.Count + list2.Count; k++)
            {
                if (k < list1.Count)
                {
                    ymin[k] = list1[cnt1].point2.Y;
                    cnt1++;
                }
                else
                {
                    ymin[k] = list2[cnt2].point2.Y;
                    cnt2++;
                }
            }

            Array.Sort(ymax);
            Array.Sort(ymin);

            double[] ypom = { ymax[0], ymax[list1.Count + list2.Count - 1], ymin[0], ymin[list1.Count + list2.Count - 1] };
            Array.Sort(ypom);

            double[] posort = { xpom[0], xpom[3], ypom[0], ypom[3] };
            Array.Sort(posort);

            //I przelicznik

            if (posort[0] < 0)
                posort[0] = 1.5 * posort[0];
            else if (posort[0] > 0)
                posort[0] = 0.5 * posort[0];

            if (posort[3] < 0)
                posort[3] = 0.5 * posort[3];
            else if (posort[3] > 0)
                posort[3] = 1.5 * posort[3];

            //II przelicznik

            if (posort[0] >= -5e-05 && posort[0] <= 5e-05)
                posort[0] = posort[0] - 0.5 * posort[3];

            if (posort[3] >= -5e-05 && posort[3] <= 5e-05)
                posort[3] = posort[3] - 0.5 * posort[0];


            // The result matches the single-list constructor applied to the concatenated lists;
            // _Xmax and the other raw bounds stay zero.
            num4 = posort[0];
            num3 = posort[3];

            num2 = num4;
            num1 = num3;
        }


        /// <summary>
        /// Records the unpadded per-axis extremes of the vector components; NumXmax and the other
        /// padded bounds stay zero.
        /// </summary>
        public Sort(List<Vector> _list)
        {
            double[] xxax = new double[_list.Count];
            double[] yyax = new double[_list.Count];

            for (int i = 0; i < _list.Count; i++)
            {
                xxax[i] = _list[i].X;
                yyax[i] = _list[i].Y;
            }

            Array.Sort(xxax);
            Array.Sort(yyax);


            // After sorting, the last element is the maximum and the first the minimum; an empty
            // list makes index -1 throw IndexOutOfRangeException.
            _Xmax = xxax[_list.Count - 1];
            _Ymax = yyax[_list.Count - 1];
            _Xmin = xxax[0];
            _Ymin = yyax[0];
        }
    }
}
