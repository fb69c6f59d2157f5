/*
 * Converts sizes using ratios that SetDpi computes from the screen DPI, so SetDpi must run first.
 * Until then both ratios are zero.
 */
using System;

namespace NetworkManager.Utilities
{
    class ScaleManager
    {
        static float m_fDpiX = 0;
        static float m_fDpiY = 0;

        static float m_fRatioX = 0;
        static float m_fRatioY = 0;

        public static void SetDpi(float _x, float _y)
        {
            m_fDpiX = _x;
            m_fDpiY = _y;

            // At 192 dpi the ratio is 96/192 = 0.5, so Convert(30f) multiplies and returns 15,
            // while Convert(30) divides and returns 60. Only the X ratio is used.
            m_fRatioX = 96 / m_fDpiX;
            m_fRatioY = 96 / m_fDpiY;
        }


        public static float Convert(float _fSize)
        {
            return _fSize * m_fRatioX;

        }

        public static int Convert(int _iSize)
        {
            return (int)(_iSize / m_fRatioX);
        }
    }
}
