/*
 * Converts loosely typed values, such as those read from a database row, into trimmed strings or
 * decimals, falling back to a caller-supplied default. It also classifies file paths as picture,
 * video or either by their extension. Each check trims and lowercases the path before matching an
 * end-anchored extension pattern, and the three format properties supply filter strings for the
 * same extension sets.
 */
using System;
using System.Text.RegularExpressions;

namespace ViceDisplay
{
    public static class SISString
    {
        public static string TryToString(object obj, string defaultValue)
        {
            string resultStr = defaultValue;

            // DBNull.Value is treated like null, so both yield defaultValue, which is returned
            // untrimmed.
            if (obj != null && obj != DBNull.Value)
            {
                resultStr = obj.ToString().Trim();
            }

            return resultStr;
        }

        public static decimal TryToDecimal(object obj, decimal defaultValue)
        {
            decimal resultValue = defaultValue;

            if (obj != null && obj != DBNull.Value)
            {
                // TryParse sets resultValue to 0 when it fails, so the default has to be restored.
                // For example, "abc" returns defaultValue, while " 12.5 " parses after trimming to
                // 12.5 using the current culture's number format.
                if (!decimal.TryParse(obj.ToString().Trim(), out resultValue))
                {
                    resultValue = defaultValue;
                }
            }

            return resultValue;
        }
        /// <summary>
        /// 检测文件是否滴图片
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CheckPic(string path)
        {
            bool isPic = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                // Lowercasing lets "A.JPG" match and trimming lets "a.png " match, while the $
                // anchor makes "a.png.txt" fail.
                string lowerPath = path.ToLower().Trim();
                Regex reg = new Regex(@"\.(jpg|jpeg|png|bmp)$");
                if (reg.IsMatch(lowerPath))
                    isPic = true;
            }
            return isPic;
        }

        /// <summary>
        /// 检测文件是否是视频
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CheckVideo(string path)
        {
            bool isVideo = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                string lowerPath = path.ToLower().Trim();
                Regex reg = new Regex(@"\.(mp4|avi|wmv)$");
                if (reg.IsMatch(lowerPath))
                    isVideo = true;
            }
            return isVideo;
        }

        public static bool CheckVideoOrPic(string path)
        {
            bool isPass = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                string lowerPath = path.ToLower().Trim();
                Regex reg = new Regex(@"\.(mp4|avi|wmv|jpg|jpeg|png|bmp)$");
                if (reg.IsMatch(lowerPath))
                    isPass = true;
            }
            return isPass;
        }

        public static string PicFormat
        {
            get
            {
                return "图片(*.JPG;*.PNG;*.JPEG;*.BMP)|*.JPG;*.PNG;*.JPEG;*.BMP";
            }
        }

        public static string VideoFormat
        {
            get
            {
                return "视频(*.WMV;*.MP4;*.AVI)|*.WMV;*.MP4;*.AVI";
            }
        }

        public static string VideoAndPicFormat
        {
            get
            {
                // Holds three description|pattern pairs: the combined set first, then pictures
                // alone, then videos alone.
                return "图片和视频(*.WMV;*.MP4;*.AVI;*.JPG;*.PNG;*.JPEG;*.BMP)|*.WMV;*.MP4;*.AVI;*.JPG;*.PNG;*.JPEG;*.BMP|图片(*.JPG;*.PNG;*.JPEG;*.BMP)|*.JPG;*.PNG;*.JPEG;*.BMP|视频(*.WMV;*.MP4;*.AVI)|*.WMV;*.MP4;*.AVI";
            }
        }
    }
}
