/*
 * Produces a sequence of cell coordinates from a list of ranges, each stored as {x, startY, endY}.
 * GetPoint walks each range from startY to endY, then moves on to the next range in list order.
 * InputPointInit must run first to enable output. After the last point, further calls return {-1,
 * -1} until InputPointInit or BackOffPoint runs again. Every returned point is kept in a short
 * history that BackOffPoint pops to rewind the walk. C_R_bl only swaps the order of the returned
 * pair. Helpers convert column numbers to letters and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExcelHelper
{
    public class InputPoint
    {
        /// <summary>
        /// excel坐标 MAC地址
        /// </summary>
        public string MAC = String.Empty;
        /// <summary>
        /// excel坐标 设备名
        /// </summary>
        public string DeviceName = String.Empty;
        /// <summary>
        /// true 行（rows）优先 false 列（columns）优先
        /// </summary>
        public bool C_R_bl = true;
        /// <summary>
        /// 这里可以写需要把mac和设备名输入哪个Sheet表
        /// </summary>
        public String SheetName = String.Empty;

        /// <summary>
        /// Enables GetPoint. Set by InputPointInit and BackOffPoint, and cleared when the last
        /// range is used up.
        /// </summary>
        private bool writebl = false;

        /// <summary>
        /// 要写入Excel的当前下标
        /// </summary>
        private int xIndex = 0;
        /// <summary>
        /// 要写入Excel的当前行偏移量
        /// </summary>
        private int NowY = 0;
        /// <summary>
        /// excel坐标点列表
        /// </summary>
        private List<int[]> pointRC = new List<int[]>();

        /// <summary>
        /// excel坐标点列表
        /// </summary>
        public List<int[]> PointRC { get => pointRC; set => pointRC = value; }
        /// <summary>
        /// 要写入Excel的当前下标
        /// </summary>
        public int XIndex { get => xIndex; set => xIndex = value; }

        /// <summary>
        /// Index 0 is a placeholder, so A through Z sit at positions 1 to 26, matching Excel column
        /// numbers.
        /// </summary>
        private readonly string[] columnStr = new string[] {".","A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        /// <summary>
        /// History of returned points, always stored as {x, y} before any swap.
        /// </summary>
        private List<int[]> PreviousPoint = new List<int[]>();

        public InputPoint()
        {

        }

        public InputPoint(string mAC, string deviceName)
        {
            MAC = mAC;
            DeviceName = deviceName;
        }


        public InputPoint(string mAC, string deviceName,string sheetName):this(mAC, deviceName)
        {
            SheetName = sheetName;
        }

        /// <summary>
        /// 重点初始化
        /// </summary>
        public void InputPointInit()
        {
            this.writebl = true;
            this.xIndex = 0;
            this.NowY = 0;
            PreviousPoint.Clear();
        }

        /// <summary>
        /// 记录 循环遍历时 之前写入的数据坐标
        /// </summary>
        /// <param name="point"></param>
        private void AddPreviousPoint(int[] point)
        {
            // Skips the {-1, -1} result of an exhausted or disabled walk. Only the 20 most recent
            // points are kept, with the oldest dropped first.
            if (point[0] >= 0)
            {
                PreviousPoint.Add(point);
                if(PreviousPoint.Count>20)
                {
                    PreviousPoint.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// 退回上一步遍历寻址
        /// </summary>
        /// <param name="point"></param>
        /// <returns>上一步没有遍历，返回false</returns>
        public bool BackOffPoint(out int[] point)
        {

            if (PreviousPoint.Count > 0)
            {
                // Re-enables output, so a walk that had already finished can be rewound and
                // continued.
                writebl = true;
                point = PreviousPoint[PreviousPoint.Count - 1];
                // Returned in the order GetPoint gives, {y, x} when C_R_bl is false.
                if (!C_R_bl)
                {
                    point = new int[2] { point[1], point[0] };
                }
                // Picks the first range with the same x. If several ranges share an x, the
                // earliest wins, and the result is -1 if none matches. NowY is the point's offset
                // from the range's start, so the next GetPoint gives the same point again.
                this.xIndex = pointRC.FindIndex(delegate (int[] x) { return x[0].Equals(PreviousPoint[PreviousPoint.Count - 1][0]); });
                NowY = PreviousPoint[PreviousPoint.Count - 1][1] - pointRC[xIndex][1];
                PreviousPoint.RemoveAt(PreviousPoint.Count - 1);
                return true;
            }
            else
            {
                point = new int[2] { -1, -1 };
                return false;
            }
        }


        /// <summary>
        /// 增加一个坐标点
        /// </summary>
        /// <param name="x"></param>
        /// <param name="startY"></param>
        /// <param name="EndY"></param>
        public bool AddPointRC(int x, int startY, int EndY)
        {
            // Rejects a range whose start is after its end and adds nothing. Duplicate ranges are
            // accepted and are walked again.
            if(startY <= EndY)
            {
                pointRC.Add(new int[3] { x, startY, EndY });
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 修改一个坐标点
        /// </summary>
        /// <param name="index"></param>
        /// <param name="x"></param>
        /// <param name="startY"></param>
        /// <param name="EndY"></param>
        public bool ChangePointRC(int index, int x, int startY, int EndY)
        {
            if (startY <= EndY)
            {
                // Replaces the entry at the same position. An index outside the list throws
                // ArgumentOutOfRangeException from RemoveAt before anything changes.
                pointRC.RemoveAt(index);
                pointRC.Insert(index, new int[3] { x, startY, EndY });
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 删除坐标点
        /// </summary>
        /// <param name="index"></param>
        public void DeletePointRC(int index)
        {
            pointRC.RemoveAt(index);
        }

        /// <summary>
        /// 调用一次输出一个点。
        /// </summary>
        /// <returns></returns>
        public int[] GetPoint()
        {
            int[] point;
            if ((pointRC.Count > 0)&&writebl)
            {
                // NowY counts the steps taken in the current range. For range {3, 5, 7} after
                // init, the calls give {3,5}, then {3,6}, then {3,7}.
                NowY++;
                if (NowY + pointRC[xIndex][1] <= pointRC[xIndex][2])
                {
                    point = new int[2] { pointRC[xIndex][0], pointRC[xIndex][1] + NowY - 1 };
                }
                else
                {
                    // The range's last y is returned when stepping past it. With another range
                    // left, NowY resets, so the next call yields that range's startY. A range with
                    // startY equal to endY yields its single point here.
                    xIndex++;
                    if (xIndex < pointRC.Count)
                    {
                        NowY = 0;
                        point = new int[2] { pointRC[xIndex - 1][0], pointRC[xIndex - 1][2] };
                    }
                    else
                    {
                        // The last point of the last range. After it, calls return {-1, -1}.
                        writebl = false;
                        point = new int[2] { pointRC[xIndex - 1][0], pointRC[xIndex - 1][2] };
                    }

                }
            }
            else
            {
                point = new int[2] { -1, -1 };
            }
            // Recorded before the swap, which is why BackOffPoint has to swap its result itself.
            AddPreviousPoint(point);

            if (C_R_bl)
            {
                return point;
            }
            else
            {
                return new int[2] { point[1], point[0] };
            }

        }

        /// <summary>
        /// 获取指定index 列的字母索引
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetColumnEN(int index)
        {
            string outstr= string.Empty;
            // Numbers from 0 to 26 read the table directly, so 0 gives the placeholder. Numbers
            // above 17576 give an empty string.
            if (index <= 26)
            {
                outstr = columnStr[index];
            }
            if (index > 26 & index <= 17576)
            {
                int n = index;
                while (n > 0)
                {
                    // Uses base 26 with letters 1 to 26, so for 28 it takes B, then n becomes 1,
                    // then A, giving AB.
                    outstr = columnStr[(n - 1) % 26 + 1] + outstr;
                    n = (n - 1) / 26;
                }
            }
            return outstr;
        }

        /// <summary>
        /// 从列的字母索引获取 指定列
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public int GetColumnNum(string str)
        {
            int backnum = 0;
            // Each letter's table position is its value. For example, AB gives 1*26+2 = 28 and AAA
            // gives 676+26+1 = 703. A letter not in the table counts as -1, and strings that are
            // empty or longer than three letters give 0.
            char[] ch = str.ToArray<char>();
            List<string> letters = columnStr.ToList<string>();
            switch (ch.Length)
            {
                case 1:
                    backnum = letters.FindIndex(delegate (string x) { return x.Equals(ch[0].ToString()); });
                    break;
                case 2:
                    backnum = letters.FindIndex(delegate (string x) { return x.Equals(ch[0].ToString()); }) * 26 + letters.FindIndex(delegate (string x) { return x.Equals(ch[1].ToString()); });
                    break;
                case 3:
                    backnum = letters.FindIndex(delegate (string x) { return x.Equals(ch[0].ToString()); }) * 26*26 +
                    letters.FindIndex(delegate (string x) { return x.Equals(ch[1].ToString()); })*26+
                    letters.FindIndex(delegate (string x) { return x.Equals(ch[2].ToString()); });
                    break;
            }
            return backnum;
        }
    }
}
