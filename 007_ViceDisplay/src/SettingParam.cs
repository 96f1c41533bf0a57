/*
 * Keeps the display settings as one mutable object holding flags, a picture playback speed, image
 * and message paths, and two playlists. Several members guard their field with a dedicated lock
 * object each, while others read and write it plainly. The two list properties hand out and take
 * in copies, so callers never hold the stored list itself. GetNextPlayFile and GetNextAdvert walk
 * those lists round-robin, keeping their cursor under the same lock as the list it indexes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace ViceDisplay
{
    public class SettingParam
    {
        private bool _isUseVice;
        private bool _isFullScreenPlay;
        private bool _isUseItemPic;

        /// <summary>
        /// Each locked property has its own lock object, so reading one setting never waits on
        /// another.
        /// </summary>
        private object _isUseViceLock = new object();
        public bool IsUseVice
        {
            get
            {
                bool isUse = false;
                lock (_isUseViceLock)
                {
                    isUse = _isUseVice;
                }
                return isUse;
            }
            set
            {
                lock (_isUseViceLock)
                {
                    _isUseVice = value;
                }
            }
        }

        private object _isFullScreenPlayLock = new object();
        public bool IsFullScreenPlay
        {
            get
            {
                bool isFullScreenPlay = false;
                lock (_isFullScreenPlayLock)
                {
                    isFullScreenPlay = _isFullScreenPlay;
                }
                return isFullScreenPlay;
            }
            set
            {
                lock (_isFullScreenPlayLock)
                {
                    _isFullScreenPlay = value;
                }
            }
        }

        private object _isUseItemPicLock = new object();
        public bool IsUseItemPic
        {
            get
            {
                bool isItemPic = false;
                lock (_isUseItemPicLock)
                {
                    isItemPic = _isUseItemPic;
                }
                return isItemPic;
            }
            set
            {
                lock (_isUseItemPicLock)
                {
                    _isUseItemPic = value;
                }
            }
        }

        private bool _isShowItemList = true;
        public bool IsShowItemList
        {
            get
            {
                return _isShowItemList;
            }
            set
            {
                _isShowItemList = value;
            }
        }

        private decimal _playPicSpeed = 1.5m;
        public decimal PlayPicSpeed
        {
            get
            {
                return _playPicSpeed;
            }
            set
            {
                // Values of 0.5 or less are ignored and leave the previous speed, which starts at
                // 1.5.
                if (value > 0.5m)
                {
                    try
                    {
                        // Snaps the speed up to the next multiple of 0.5 after rounding the ratio
                        // to one decimal. 1.2 gives 2.4, ceiling 3, speed 1.5. 1.74 gives 3.48,
                        // rounded to 3.5, ceiling 4, speed 2.0. 1.01 gives 2.02, rounded to 2.0,
                        // speed 1.0, so tiny excesses round down.
                        int speed = (int)Math.Ceiling(Math.Round(((value) / 0.5m), 1));
                        if (speed > 0)
                        {
                            _playPicSpeed = speed * 0.5m;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A value too large for int makes the cast throw; the speed then falls
                        // back to 1.5 and the error is logged.
                        _playPicSpeed = 1.5m;
                        LogWriter.WriteErrLog(ex);
                    }
                }
            }
        }

        private object _bkgPicPathLock = new object();
        /// <summary>
        /// Defaults to a picture in the application's startup folder; the setter ignores null or
        /// blank input and stores the trimmed path.
        /// </summary>
        private string _bkgPicPath = Path.Combine(Application.StartupPath, "vice_bkg.jpg");
        public string BkgPicPath
        {
            get
            {
                string bkgPicPath = string.Empty;
                lock (_bkgPicPathLock)
                {
                    bkgPicPath = _bkgPicPath;
                }
                return bkgPicPath;
            }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    lock (_bkgPicPathLock)
                    {
                        _bkgPicPath = value.Trim();
                    }
                }
            }
        }

        private string _qRCodePath = string.Empty;
        public string QRCodePath
        {
            get
            {
                return _qRCodePath;
            }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _qRCodePath = value.Trim();
                }
            }
        }

        /// <summary>
        /// Unlike the other paths, the logo path has no default and stays null until a non-blank
        /// value is set.
        /// </summary>
        private string _logoPath;
        public string LogoPath
        {
            get
            {
                return _logoPath;
            }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _logoPath = value.Trim();
                }
            }
        }

        /// <summary>
        /// Blank or null messages are ignored, so the greeting can be changed but not cleared.
        /// </summary>
        private string _welcomeMsg = "欢迎光临本店！";
        public string WelcomeMsg
        {
            get
            {
                return _welcomeMsg;
            }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _welcomeMsg = value.Trim();
                }
            }
        }

        private object _playFileListLock = new object();
        private List<string> _playFileList;
        public List<string> PlayFileList
        {
            get
            {
                // Returns a fresh list on every read, empty when nothing has been stored, so
                // changes made by the caller do not reach the playlist.
                List<string> copyList = new List<string>();
                lock (_playFileListLock)
                {
                    if (_playFileList != null && _playFileList.Count > 0)
                    {
                        foreach (string item in _playFileList)
                        {
                            copyList.Add(item);
                        }
                    }
                }
                return copyList;
            }
            set
            {
                // Copies the incoming list before taking the lock, so a null or empty value
                // replaces the playlist with an empty one, and later edits to the caller's list
                // have no effect.
                List<string> copyList = new List<string>();
                if (value != null && value.Count > 0)
                {
                    foreach (string item in value)
                    {
                        copyList.Add(item);
                    }
                }
                lock (_playFileListLock)
                {
                    _playFileList = copyList;
                }
            }
        }

        /// <summary>
        /// Cursor for GetNextPlayFile; it is only read and changed under _playFileListLock and is
        /// not reset when the list is replaced.
        /// </summary>
        private int _playFileIndex = 0;
        public string GetNextPlayFile()
        {
            string playFile = string.Empty;
            lock (_playFileListLock)
            {
                if (_playFileList != null && _playFileList.Count > 0)
                {
                    // Taking the modulus before indexing keeps the cursor valid after the list
                    // shrinks. With 3 files and a cursor of 5, file 2 is returned and the cursor
                    // becomes 3, which wraps to file 0 on the next call. An empty or unset list
                    // yields string.Empty.
                    _playFileIndex = _playFileIndex % _playFileList.Count;
                    playFile = _playFileList[_playFileIndex];
                    _playFileIndex++;
                }
            }
            return playFile;
        }

        private object _advertListLock = new object();
        private List<string> _advertList;
        public List<string> AdvertList
        {
            get
            {
                List<string> copyList = new List<string>();
                lock (_advertListLock)
                {
                    if (_advertList != null && _advertList.Count > 0)
                    {
                        foreach (string item in _advertList)
                        {
                            copyList.Add(item);
                        }
                    }
                }
                return copyList;
            }
            set
            {
                List<string> copyList = new List<string>();
                if (value != null && value.Count > 0)
                {
                    foreach (string item in value)
                    {
                        copyList.Add(item);
                    }
                }
                lock (_advertListLock)
                {
                    _advertList = copyList;
                }
            }
        }
        private int _advertIndex = 0;
        public string GetNextAdvert()
        {
            string advertPath = string.Empty;
            lock (_advertListLock)
            {
                if (_advertList != null && _advertList.Count > 0)
                {
                    // Same round-robin as GetNextPlayFile, guarded by the advert list's own lock.
                    _advertIndex = _advertIndex % _advertList.Count;
                    advertPath = _advertList[_advertIndex];
                    _advertIndex++;
                }
            }
            return advertPath;
        }

        private bool _showWeightInfo = false;
        public bool ShowWeightInfo
        {
            get { return _showWeightInfo; }
            set { _showWeightInfo = value; }
        }
    }
}
