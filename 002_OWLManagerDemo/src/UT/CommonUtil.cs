using System;

namespace OWLManager.UT
{
    public static class CommonUtil
    {
        /// <summary>
        /// 座標を原点中心に回転
        /// </summary>
        /// <param name="x">回転前の座標X</param>
        /// <param name="y">回転前の座標Y</param>
        /// <param name="angle">回転角度（ラジアン）</param>
        /// <param name="posX">回転後の座標X</param>
        /// <param name="posY">回転後の座標Y</param>
        public static void RotatePoint(double x, double y, double angle, out double posX, out double posY)
        {
            posX = x * Math.Cos(angle) - y * Math.Sin(angle);
            posY = x * Math.Sin(angle) + y * Math.Cos(angle);
        }
    }
}
