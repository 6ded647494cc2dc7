/*
 * Holds up to four integers that can be built from a list, an array or separate arguments. Missing
 * positions stay 0. The values can be read by index and added component by component.
 */
namespace Common
{
    using UnityEngine;
    using System.Collections.Generic;

    public class MultiProp
    {
        public MultiProp(List<int> Values)
        {
            // Fills X0 to X3 in order from the first elements, leaving the rest at 0. Example: {7,
            // 8} gives (7, 8, 0, 0).
            LogUtils.AssertError(Values.Count <= 4, "MultiProp 通过List初始化，List.Count <= 4");
            for(int i = 0; i < Values.Count; i ++)
            {
                if(i == 0)
                {
                    X0 = Values[i];
                }else if(i == 1)
                {
                    X1 = Values[i];
                }else if (i == 2)
                {
                    X2 = Values[i];
                }else
                {
                    X3 = Values[i];
                }
            }
        }
        public MultiProp(int []Values)
        {
            LogUtils.AssertError(Values.Length <= 4, "MultiProp 通过Array初始化，Array.Count <= 4");
            for (int i = 0; i < Values.Length; i++)
            {
                if (i == 0)
                {
                    X0 = Values[i];
                }
                else if (i == 1)
                {
                    X1 = Values[i];
                }
                else if (i == 2)
                {
                    X2 = Values[i];
                }
                else
                {
                    X3 = Values[i];
                }
            }
        }
        public MultiProp()
        {
            X0 = 0; X1 = 0; X2 = 0; X3 = 0;
        }
        /// <summary>
        /// Optional arguments let MultiProp(5) give (5, 0, 0, 0).
        /// </summary>
        public MultiProp(int _x, int _y = 0, int _z = 0, int _w = 0)
        {
            X0 = _x;
            X1 = _y;
            X2 = _z;
            X3 = _w;
        }

        public int X0 { get; set; }
        public int X1 { get; set; }
        public int X2 { get; set; }
        public int X3 { get; set; }

        /// <summary>
        /// Indices 0 to 3 map to X0 to X3. Any other index returns 0, and it is reported through
        /// the assertion.
        /// </summary>
        public int this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return X0;
                    case 1:
                        return X1;
                    case 2:
                        return X2;
                    case 3:
                        return X3;
                    default:
                        LogUtils.AssertError(index <= 3, "Index Must <= 3");
                        return 0;
                }
            }
        }


        /// <summary>
        /// Adds each component separately. Example: (1,2,0,0) + (3,4,5,0) gives (4,6,5,0). A null
        /// operand throws.
        /// </summary>
        public static MultiProp operator +(MultiProp a, MultiProp b)
        {
			return new MultiProp(a.X0 + b.X0, a.X1 + b.X1, a.X2 + b.X2, a.X3 + b.X3);
        }



    }
}
