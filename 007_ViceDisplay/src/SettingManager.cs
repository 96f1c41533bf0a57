/*
 * Holds one shared SettingParam for the secondary display and moves it between memory and
 * persistent stores, choosing the stores by StartParam.ProductVer. LoadSetting calls GetSetting,
 * which calls one edition loader; that loader reads database keys and/or an XML key file, and some
 * editions fall back to an INI file. For non-TD editions GetSetting then overlays ShowWeightInfo
 * from the XML. SaveSetting calls the matching edition saver, which writes the same keys and
 * returns a summed error code, then clears the cache so the next LoadSetting reads the stores
 * again.
 */
using System;
using System.Collections.Generic;

namespace ViceDisplay
{
    /// <summary>
    /// 系统参数设置管理
    /// </summary>
    public class SettingManager
    {
        /// <summary>
        /// The single instance handed out by GetSettingManager. The constructor is private, so this
        /// field is the only place a SettingManager is kept.
        /// </summary>
        private static SettingManager _settingManager;
        /// <summary>
        /// The cached settings returned by the Setting getter. Null means nothing has been loaded
        /// yet, or SaveSetting has dropped the cache; either way the next LoadSetting reloads from
        /// the stores.
        /// </summary>
        private SettingParam _settingParam;        
        /// <summary>
        /// Guards each read and each write of the _settingParam reference. It covers only the
        /// reference swap, not the fields inside the SettingParam the reference points to.
        /// </summary>
        private object _settingParamLock = new object();

        /// <summary>
        /// Private, so instances can only be obtained through GetSettingManager.
        /// </summary>
        private SettingManager()
        {
        }

        /// <summary>
        /// 初始化系统参数设置管理对象
        /// </summary>
        /// <returns></returns>
        public static SettingManager GetSettingManager()
        {
            // Creates the instance on the first call. Later calls return that same object, so
            // every caller shares one cache.
            if (_settingManager == null)
            {
                _settingManager = new SettingManager();
            }

            return _settingManager;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        public SettingParam Setting
        {
            // Copies the reference while holding the lock and returns it after releasing the lock.
            // SettingParam is a reference type (it is compared with null), so callers get the
            // shared object itself, and field changes made through it are seen by every holder.
            get
            {
                SettingParam sParam = null;
                lock (_settingParamLock)
                {
                    sParam = _settingParam;
                }
                
                return sParam;
            }
            // Replaces the cached reference under the lock. SaveSetting assigns null here so that
            // the next LoadSetting has to read the stores again.
            set
            {
                lock (_settingParamLock)
                {
                    _settingParam = value;
                }
            }
        }

        /// <summary>
        /// 加载系统参数
        /// </summary>
        public void LoadSetting()
        {
            // Loads only while nothing is cached. Once a load has succeeded, later calls do no I/O
            // until SaveSetting clears the cache.
            if (Setting == null)
            {
                //加载系统设置参数
                SettingParam sParam = this.GetSetting();
                // GetSetting returns null when ProductVer matches none of its branches. In that
                // case the cache stays null, and the next LoadSetting call tries again.
                if (sParam != null)
                {
                    //初始化保存系统设置参数
                    lock (_settingParamLock)
                    {
                        // From here on the Setting getter returns this object, until SaveSetting
                        // assigns null.
                        _settingParam = sParam;
                    }                    
                }
            }
        }

        /// <summary>
        /// 加载必要的系统设置参数（公共设置参数）
        /// </summary>
        public SettingParam LoadVitalSettingFromXML()
        {
            // Only IsShowItemList and ShowWeightInfo are read here. Every other field keeps its
            // SettingParam default.
            // A failed read or an exception still returns this object, never null.
            SettingParam sParam = new SettingParam();
            try
            {
                #region 加载XML配置文件信息
                //显示模块关键字列表
                List<string> readKey = new List<string>();
                // Only these two keys are requested from XmlFile.Read. Any field whose key is
                // absent from the result keeps its SettingParam default.
                readKey.Add("show_item_list");
                readKey.Add("show_weight_info");

                Dictionary<string, List<string>> sysParam = null;
                //读取显示模块参数设置配置文件
                int loadResult = XmlFile.Read(readKey, out sysParam);
                // Any result other than 0 leaves both fields at their defaults. Unlike the edition
                // loaders, this method tries no second source.
                if (loadResult == 0)
                {
                    List<string> tempValue;
                    // A key may map to several values, and the last one wins. Only the exact text
                    // "1" gives true: for example ["0","1"] gives true, while "true" or " 1" gives
                    // false. A null or empty list leaves the default.
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("show_weight_info", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        // For non-TD editions, GetSetting copies only this field from the returned
                        // object into its result.
                        sParam.ShowWeightInfo = tempValue[tempValue.Count - 1] == "1";
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. The caller cannot tell a failed read from
                // a file that really holds default values.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }
        
        /// <summary>
        /// 从本地数据库和配置文件中读取系统设置参数并加载到SettingParam中
        /// </summary>
        /// <returns>保存有系统配置参数信息的SettingParam</returns>
        public SettingParam GetSetting()
        { 
            // Stays null when ProductVer matches none of the branches below, and that null is
            // passed back to LoadSetting.
            SettingParam sParam = null;
            // Editions in one branch share one loader and so read the same stores. SaveSetting
            // groups the editions the same way, so each edition reads back from the places its
            // saver wrote.
            if (StartParam.ProductVer == ProductVerType.ZM9 ||
                StartParam.ProductVer == ProductVerType.DEBUG ||
                StartParam.ProductVer == ProductVerType.BALV3 ||
                StartParam.ProductVer == ProductVerType.FSV9 ||
                StartParam.ProductVer == ProductVerType.YYTV3 ||
                StartParam.ProductVer == ProductVerType.BAKEV9
                )
            {
                // Reads three flags from the local database, or from the server database if the
                // local one returns nothing. The remaining fields come from the XML key file, with
                // the INI file as fallback.
                sParam = this.LoadZM9Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.TDLS || StartParam.ProductVer == ProductVerType.TDCY)
            {
                // The TD loader reads only the local database and the XML file. It fills
                // ShowWeightInfo from the database, which is why the overlay below skips TDLS and
                // TDCY.
                sParam = this.LoadTDSetting();
            }
            else if (StartParam.ProductVer == ProductVerType.HBPOSEV9)
            {
                // Reads every field from the XML key file.
                sParam = this.LoadHBPOSEV9Setting();
                // Set after loading, so a stored double_module value of "0" is overridden to true
                // on every load.
                sParam.IsUseVice = true;//该系统的副屏模块一直启动
            }
            else if (StartParam.ProductVer == ProductVerType.EBEAUTY5)
            {
                // Reads the XML key file first. When XmlFile.Read returns 1, it reads the INI
                // section pos instead.
                sParam = this.LoadEBEAUTY5Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.ISSYYTPROV3)
            {
                // Reads the XML key file only, with no fallback source.
                sParam = this.LoadISSYYTPROV3Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.STOREV8 || StartParam.ProductVer == ProductVerType.SXPOS8)
            {
                // Reads the XML key file first. When XmlFile.Read returns 1, it reads the INI
                // section device, and IsUseVice is forced to true on that path.
                sParam = this.LoadSTOREV8Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.ESHOP5)
            {
                // Reads the XML key file only.
                sParam = this.LoadESHOP5Setting();
            }
            // The TD editions keep the weight-box flag in SysParms; every other edition in the XML.
            if (sParam != null && StartParam.ProductVer != ProductVerType.TDLS && StartParam.ProductVer != ProductVerType.TDCY)
            {
                // Calls XmlFile.Read a second time, for show_weight_info alone. None of the non-TD
                // loaders reads that key, so this is its only source. If that read fails, the
                // field keeps the default of a fresh SettingParam.
                sParam.ShowWeightInfo = this.LoadVitalSettingFromXML().ShowWeightInfo;
            }
            return sParam;
        }

        #region 加载各模块设置参数
        /// <summary>
        /// 加载ZM9系统设置参数
        /// </summary>
        /// <returns>ZM9系统设置参数</returns>
        private SettingParam LoadZM9Setting()
        {
            // Each load builds a fresh object, so any key that is not found keeps the SettingParam
            // default. An exception partway through leaves only the fields set up to that point.
            SettingParam sParam = new SettingParam();
            try
            {
                //从数据库获取配置参数信息
                IDbHelper dbHelper = new DbHelper();

                //从数据库获取参数方式1
                Dictionary<string, string> sysParamFromDb;
                //查询（或创建）本地数据库单屏双屏参数，并获取参数值
                List<string> readDbKey = new List<string>();
                // For this edition group these three flags live in the database, not in the XML
                // file. SaveZM9Setting writes the same three keys back.
                readDbKey.Add("device_double_module");            //系统是否启用副屏功能
                readDbKey.Add("device_display_item_pic");         //是否显示商品图片
                readDbKey.Add("device_double_FullScreen");        //副屏播放模块是否全屏播放

                //从本地数据库获取单屏双屏参数
                sysParamFromDb = dbHelper.LoadParamFromLocalDb(readDbKey);
                // A non-empty local result is used on its own and the server is never asked, even
                // when some of the three keys are missing from it; a missing key keeps its
                // default. Only an empty local result moves on to the server query.
                if (sysParamFromDb.Count > 0)
                {
                    string tempValue;
                    if (sysParamFromDb.TryGetValue("device_double_module", out tempValue))
                    {
                        // Only the exact text "1" means on. "0", an empty string or any other text
                        // means off.
                        sParam.IsUseVice = tempValue == "1";
                    }
                    if (sysParamFromDb.TryGetValue("device_display_item_pic", out tempValue))
                    {
                        sParam.IsUseItemPic = tempValue == "1";
                    }
                    if (sysParamFromDb.TryGetValue("device_double_FullScreen", out tempValue))
                    {
                        sParam.IsFullScreenPlay = tempValue == "1";
                    }
                }
                else
                {
                    //从数据库获取参数方式2
                    //从远程服务器获取副屏参数
                    sysParamFromDb = dbHelper.LoadParamFromServerDb(readDbKey);
                    // If the server also returns no entries, all three flags keep their defaults
                    // and loading continues with the XML file.
                    if (sysParamFromDb.Count > 0)
                    {
                        string tempValue;
                        if (sysParamFromDb.TryGetValue("device_double_module", out tempValue))
                        {
                            sParam.IsUseVice = tempValue == "1";
                        }
                        if (sysParamFromDb.TryGetValue("device_display_item_pic", out tempValue))
                        {
                            sParam.IsUseItemPic = tempValue == "1";
                        }
                        if (sysParamFromDb.TryGetValue("device_double_FullScreen", out tempValue))
                        {
                            sParam.IsFullScreenPlay = tempValue == "1";
                        }
                    }
                }

                //设置参数关键字列表
                List<string> readKey = new List<string>();
                // Each XML key maps to a list of values, because a key may occur more than once.
                // Every single-valued field below takes the last entry of its list.
                readKey.Add("play");                   //播放内容项路径
                readKey.Add("advert");                 //广告视频项路径
                readKey.Add("bkgpic");                 //未播放时显示的背景图片
                readKey.Add("qr_code");                //二维码图片
                readKey.Add("logo");                   //Logo图片
                readKey.Add("welcome");                //欢迎信息
                readKey.Add("show_item_list");         //是否靠右显示收款项列表
                readKey.Add("play_pic_speed");         //播放电子图片的速度（10~30,数值越大速度越慢）

                Dictionary<string, List<string>> sysParam = null;

                //读取配置文件
                int loadResult = XmlFile.Read(readKey, out sysParam);
                // A result of 0 reads the dictionary below, and 1 switches to the INI keys in the
                // else branch. Any other value reads neither source and keeps the defaults.
                if (loadResult == 0)
                {
                    List<string> tempValue;
                    if (sysParam.TryGetValue("play", out tempValue))
                    {
                        // CheckPlayFileFormat drops entries that SISString.CheckVideoOrPic rejects
                        // and turns a null list into an empty one, so PlayFileList is never null
                        // on this path.
                        sParam.PlayFileList = CheckPlayFileFormat(tempValue);
                    }
                    if (sysParam.TryGetValue("advert", out tempValue))
                    {
                        // The advert list is taken as read. It gets no format filtering and a null
                        // list is not replaced, unlike the play list.
                        sParam.AdvertList = tempValue;
                    }
                    // A picture path is accepted only if the last entry passes SISString.CheckPic;
                    // otherwise BkgPicPath keeps its default. The savers write this key only for a
                    // non-empty path, so an absent key is the usual case.
                    if (sysParam.TryGetValue("bkgpic", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.BkgPicPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("qr_code", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.QRCodePath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("logo", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.LogoPath = tempValue[tempValue.Count - 1];
                    }
                    // The welcome text is checked only for being present. An empty last entry is
                    // still assigned as an empty string.
                    if (sysParam.TryGetValue("welcome", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("play_pic_speed", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        // The last entry's text is passed to SISString.TryToDecimal with 1.5 as
                        // the second argument. The savers write PlayPicSpeed back using ToString.
                        sParam.PlayPicSpeed = SISString.TryToDecimal(tempValue[tempValue.Count - 1], 1.5m);
                    }                     
                }
                else if (loadResult == 1)
                {
                    #region 加载老版本的设置参数
                    //从配置文件读取视频播放列表(包含6.8.16的旧版本内容播放列表)
                    string playListStr = IniFile.GetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                    // Both INI reads use section device in StartParam.IniFilePath. An absent key
                    // gives the empty default, and that empty value skips the block below.
                    playListStr = playListStr.Trim();
                    if (!string.IsNullOrEmpty(playListStr))
                    {
                        // Entries are separated by '&'. For example "a.mp4& &b.jpg" splits into
                        // "a.mp4", " " and "b.jpg". The blank entry is skipped, and each other
                        // entry is kept trimmed only if SISString.CheckVideoOrPic accepts it.
                        string[] playArray = playListStr.Split(new char[] { '&' });
                        List<string> playList = new List<string>();
                        foreach (string playVideoPath in playArray)
                        {
                            if (playVideoPath != null && !string.IsNullOrEmpty(playVideoPath.Trim()))
                            {
                                //添加到播放列表中
                                if (SISString.CheckVideoOrPic(playVideoPath))
                                {
                                    playList.Add(playVideoPath.Trim());
                                }
                            }
                        }
                        // Replaces PlayFileList only when the INI text is non-empty. If every
                        // entry is rejected, the result is an empty list rather than the default.
                        sParam.PlayFileList = playList;//赋值给系统配置文件对象
                    }

                    //从配置文件读取视频播放列表
                    string advertVideoStr = IniFile.GetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    advertVideoStr = advertVideoStr.Trim();
                    if (!string.IsNullOrEmpty(advertVideoStr))
                    {
                        // Advert entries are split and skipped when blank in the same way, but
                        // they get no format check.
                        string[] advertVideoArray = advertVideoStr.Split(new char[] { '&' });
                        List<string> advertList = new List<string>();
                        foreach (string advertVideoPath in advertVideoArray)
                        {
                            if (advertVideoPath != null && !string.IsNullOrEmpty(advertVideoPath.Trim()))
                            {
                                advertList.Add(advertVideoPath.Trim());
                            }
                        }
                        sParam.AdvertList = advertList;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // An exception from the database helpers, XmlFile or IniFile ends loading here. It
                // is logged, and the partly filled object is still returned.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }

        /// <summary>
        /// 加载TD系统设置参数
        /// </summary>
        /// <returns>TD系统设置参数</returns>
        private SettingParam LoadTDSetting()
        {
            // Uses TDDbHelper and only the local database. An empty database result leaves all
            // four flags at their defaults, and the server is never tried.
            SettingParam sParam = new SettingParam();
            try
            {
                //从数据库获取配置参数信息
                IDbHelper dbHelper = new TDDbHelper();

                //不从服务器获取副屏参数，与客户端的配置文件保持一致
                //设置数据库参数关键字列表
                List<string> readDbKey = new List<string>();
                readDbKey.Add("device_double_module");            //系统是否启用副屏功能
                readDbKey.Add("device_display_item_pic");         //是否显示商品图片
                readDbKey.Add("device_double_FullScreen");        //副屏播放模块是否全屏播放
                // For this edition the weight-display flag is a database key. SaveTDSetting writes
                // it back under the same name.
                readDbKey.Add("device_showWeightInfo");           //副屏显示重量信息
                //查询（或创建）单屏双屏参数，并获取参数值
                Dictionary<string, string> sysParamFromDb = dbHelper.LoadParamFromLocalDb(readDbKey);
                if (sysParamFromDb.Count > 0)
                {
                    string tempValue;
                    if (sysParamFromDb.TryGetValue("device_double_module", out tempValue))
                    {
                        sParam.IsUseVice = tempValue == "1";
                    }
                    if (sysParamFromDb.TryGetValue("device_display_item_pic", out tempValue))
                    {
                        sParam.IsUseItemPic = tempValue == "1";
                    }
                    if (sysParamFromDb.TryGetValue("device_double_FullScreen", out tempValue))
                    {
                        sParam.IsFullScreenPlay = tempValue == "1";
                    }
                    if (sysParamFromDb.TryGetValue("device_showWeightInfo", out tempValue))
                    {
                        sParam.ShowWeightInfo = tempValue == "1";
                    }
                }

                //设置参数关键字列表
                List<string> readKey = new List<string>();
                readKey.Add("play");                   //播放内容项路径
                readKey.Add("advert");                 //广告视频项路径
                readKey.Add("bkgpic");                 //未播放时显示的背景图片
                readKey.Add("qr_code");                //二维码图片
                readKey.Add("logo");                   //Logo图片
                readKey.Add("welcome");                //欢迎信息
                readKey.Add("show_item_list");         //是否靠右显示收款项列表
                readKey.Add("play_pic_speed");         //播放电子图片的速度（10~30,数值越大速度越慢）

                Dictionary<string, List<string>> sysParam = null;

                //读取配置文件
                if (XmlFile.Read(readKey, out sysParam) == 0)
                {
                    // Only a result of 0 is handled. This edition has no INI fallback, so any
                    // other result keeps the defaults for the eight XML-backed fields.
                    List<string> tempValue;
                    if (sysParam.TryGetValue("play", out tempValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tempValue);
                    }
                    if (sysParam.TryGetValue("advert", out tempValue))
                    {
                        sParam.AdvertList = tempValue;
                    }
                    if (sysParam.TryGetValue("bkgpic", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.BkgPicPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("qr_code", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.QRCodePath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("logo", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.LogoPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("welcome", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("play_pic_speed", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.PlayPicSpeed = SISString.TryToDecimal(tempValue[tempValue.Count - 1], 1.5m);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like the other loaders. Any flags already read from the
                // database stay in the returned object.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }

        /// <summary>
        /// 加载HBPOSEV9系统设置参数
        /// </summary>
        /// <returns>HBPOSEV9系统设置参数</returns>
        private SettingParam LoadHBPOSEV9Setting()
        {
            // Every field for this edition comes from the XML file, and no database helper is
            // created.
            SettingParam sParam = new SettingParam();

            try
            {
                //设置参数关键字列表
                List<string> readKey = new List<string>();
                // The flag keys here have no device_ prefix. They are XML keys, separate from the
                // database keys that the database-backed editions use.
                readKey.Add("double_module");          //系统是否启用副屏功能
                readKey.Add("double_fullscreen");      //副屏播放模块是否全屏播放
                readKey.Add("display_item_pic");       //是否显示商品图片
                readKey.Add("play");                   //播放内容项路径
                readKey.Add("advert");                 //广告视频项路径
                readKey.Add("bkgpic");                 //未播放时显示的背景图片
                readKey.Add("qr_code");                //二维码图片
                readKey.Add("logo");                   //Logo图片
                readKey.Add("welcome");                //欢迎信息
                readKey.Add("show_item_list");         //是否靠右显示收款项列表
                readKey.Add("play_pic_speed");         //播放电子图片的速度（10~30,数值越大速度越慢）

                Dictionary<string, List<string>> sysParam = null;

                //读取配置文件
                if (XmlFile.Read(readKey, out sysParam) == 0)
                {
                    // Only a result of 0 is handled. With any other result every field keeps its
                    // default, and GetSetting then still forces IsUseVice to true.
                    List<string> tempValue;
                    if (sysParam.TryGetValue("play", out tempValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tempValue);
                    }
                    if (sysParam.TryGetValue("advert", out tempValue))
                    {
                        sParam.AdvertList = tempValue;
                    }
                    if (sysParam.TryGetValue("bkgpic", out tempValue) && tempValue != null && tempValue.Count > 0 && 
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.BkgPicPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("qr_code", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.QRCodePath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("logo", out tempValue) && tempValue != null && tempValue.Count > 0 &&
                        SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.LogoPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("welcome", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("double_module", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        // Flags are taken from the last list entry, whereas on the database path
                        // each key maps to a single string.
                        sParam.IsUseVice = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("double_fullscreen", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("display_item_pic", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("play_pic_speed", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.PlayPicSpeed = SISString.TryToDecimal(tempValue[tempValue.Count - 1], 1.5m);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. The caller still receives a non-null object.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }

        /// <summary>
        /// 加载EBEAUTY5系统设置参数
        /// </summary>
        /// <returns>EBEAUTY5系统设置参数</returns>
        private SettingParam LoadEBEAUTY5Setting()
        {
            // Same XML keys as LoadHBPOSEV9Setting, plus an INI fallback in section pos.
            SettingParam sParam = new SettingParam();
            try
            {
                //设置参数关键字列表
                List<string> readKey = new List<string>();
                readKey.Add("double_module");          //系统是否启用副屏功能
                readKey.Add("double_fullscreen");      //副屏播放模块是否全屏播放
                readKey.Add("display_item_pic");       //是否显示商品图片
                readKey.Add("play");                   //播放内容项路径
                readKey.Add("advert");                 //广告视频项路径
                readKey.Add("bkgpic");                 //未播放时显示的背景图片
                readKey.Add("qr_code");                //二维码图片
                readKey.Add("logo");                   //Logo图片
                readKey.Add("welcome");                //欢迎信息
                readKey.Add("show_item_list");         //是否靠右显示收款项列表
                readKey.Add("play_pic_speed");         //播放电子图片的速度（10~30,数值越大速度越慢）

                Dictionary<string, List<string>> sysParam = null;

                //读取配置文件
                int loadResult = XmlFile.Read(readKey, out sysParam);
                // A result of 0 reads the XML dictionary, and 1 reads the INI section pos below.
                // Any other value keeps the defaults.
                if (loadResult == 0)
                {
                    List<string> tempValue;
                    if (sysParam.TryGetValue("play", out tempValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tempValue);
                    }
                    if (sysParam.TryGetValue("advert", out tempValue))
                    {
                        sParam.AdvertList = tempValue;
                    }
                    if (sysParam.TryGetValue("bkgpic", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.BkgPicPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("qr_code", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.QRCodePath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("logo", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.LogoPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("welcome", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("double_module", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseVice = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("double_fullscreen", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("display_item_pic", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("play_pic_speed", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.PlayPicSpeed = SISString.TryToDecimal(tempValue[tempValue.Count - 1], 1.5m);
                    }
                }
                else if (loadResult == 1)
                {
                    #region 加载osfrm 5.0（旧版本）配置参数
                    // On the INI path IsUseVice comes from pos/double_module, trimmed, and is true
                    // only for "1". SaveEBEAUTY5Setting resets that key to "0" after a successful
                    // XML write.
                    sParam.IsUseVice = IniFile.GetLocalSysParam("pos", "double_module", "", StartParam.IniFilePath).Trim() == "1";

                    //从配置文件读取视频播放列表(包含6.8版的内容播放列表)
                    string playListStr = IniFile.GetLocalSysParam("pos", "player_list", "", StartParam.IniFilePath);
                    playListStr = playListStr.Trim();
                    // Removes a bracketed marker only where it sits just before a separator, so
                    // "a.mp4[bd]&b.jpg[hd]&" becomes "a.mp4&b.jpg&" before splitting. A marker
                    // that is not followed by '&' stays inside its entry.
                    playListStr = playListStr.Replace("[bd]&", "&");
                    playListStr = playListStr.Replace("[hd]&", "&");
                    if (!string.IsNullOrEmpty(playListStr))
                    {
                        // Same splitting and blank skipping as the device-section fallback.
                        // Entries are kept trimmed, and only if SISString.CheckVideoOrPic accepts
                        // them.
                        string[] playArray = playListStr.Split(new char[] { '&' });
                        List<string> playList = new List<string>();
                        foreach (string playVideoPath in playArray)
                        {
                            if (playVideoPath != null && !string.IsNullOrEmpty(playVideoPath.Trim()))
                            {
                                //添加到播放列表中
                                if (SISString.CheckVideoOrPic(playVideoPath))
                                {
                                    playList.Add(playVideoPath.Trim());
                                }
                            }
                        }
                        sParam.PlayFileList = playList;//赋值给系统配置文件对象
                    }

                    //从配置文件读取视频播放列表
                    string advertVideoStr = IniFile.GetLocalSysParam("pos", "adp_list", "", StartParam.IniFilePath);
                    advertVideoStr = advertVideoStr.Trim();
                    // The advert text gets the same marker stripping as the play list. Its entries
                    // are then split and skipped when blank, but they are not format-checked.
                    advertVideoStr = advertVideoStr.Replace("[bd]&", "&");
                    advertVideoStr = advertVideoStr.Replace("[hd]&", "&");
                    if (!string.IsNullOrEmpty(advertVideoStr))
                    {
                        string[] advertVideoArray = advertVideoStr.Split(new char[] { '&' });
                        List<string> advertList = new List<string>();
                        foreach (string advertVideoPath in advertVideoArray)
                        {
                            if (advertVideoPath != null && !string.IsNullOrEmpty(advertVideoPath.Trim()))
                            {
                                advertList.Add(advertVideoPath.Trim());
                            }
                        }
                        sParam.AdvertList = advertList;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Any fields already set, including IsUseVice from the INI
                // path, are kept.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }
        
        /// <summary>
        /// 加载ISSYYTPROV3系统设置参数
        /// </summary>
        /// <returns>ISSYYTPROV3系统设置参数</returns>
        private SettingParam LoadISSYYTPROV3Setting()
        {
            // Reads only the XML key file, with no database and no INI fallback.
            SettingParam sParam = new SettingParam();
            try
            {
                //设置参数关键字列表
                List<string> readKey = new List<string>();
                readKey.Add("double_module");          //系统是否启用副屏功能
                readKey.Add("double_fullscreen");      //副屏播放模块是否全屏播放
                readKey.Add("display_item_pic");       //是否显示商品图片
                readKey.Add("play");                   //播放内容项路径
                readKey.Add("advert");                 //广告视频项路径
                readKey.Add("bkgpic");                 //未播放时显示的背景图片
                readKey.Add("qr_code");                //二维码图片
                readKey.Add("logo");                   //Logo图片
                readKey.Add("welcome");                //欢迎信息
                readKey.Add("show_item_list");         //是否靠右显示收款项列表
                readKey.Add("play_pic_speed");         //播放电子图片的速度（10~30,数值越大速度越慢）

                Dictionary<string, List<string>> sysParam = null;

                //读取配置文件
                int loadResult = XmlFile.Read(readKey, out sysParam);
                // Only a result of 0 is handled. Any other result returns an object that holds
                // only defaults.
                if (loadResult == 0)
                {
                    List<string> tempValue;
                    if (sysParam.TryGetValue("play", out tempValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tempValue);
                    }
                    if (sysParam.TryGetValue("advert", out tempValue))
                    {
                        sParam.AdvertList = tempValue;
                    }
                    if (sysParam.TryGetValue("bkgpic", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.BkgPicPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("qr_code", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.QRCodePath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("logo", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.LogoPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("welcome", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("double_module", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseVice = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("double_fullscreen", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("display_item_pic", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("play_pic_speed", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.PlayPicSpeed = SISString.TryToDecimal(tempValue[tempValue.Count - 1], 1.5m);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, and the partly filled object is returned.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }

        /// <summary>
        /// 加载STOREV8系统扩展参数
        /// </summary>
        /// <returns>STOREV8系统扩展参数</returns>
        private SettingParam LoadSTOREV8Setting()
        {
            // Shared by STOREV8 and SXPOS8 through GetSetting.
            SettingParam sParam = new SettingParam();
            try
            {
                //设置参数关键字列表
                List<string> readKey = new List<string>();
                readKey.Add("double_module");          //系统是否启用副屏功能
                readKey.Add("double_fullscreen");      //副屏播放模块是否全屏播放
                readKey.Add("display_item_pic");       //是否显示商品图片
                readKey.Add("play");                   //播放内容项路径
                readKey.Add("advert");                 //广告视频项路径
                readKey.Add("bkgpic");                 //未播放时显示的背景图片
                readKey.Add("qr_code");                //二维码图片
                readKey.Add("logo");                   //Logo图片
                readKey.Add("welcome");                //欢迎信息
                readKey.Add("show_item_list");         //是否靠右显示收款项列表
                readKey.Add("play_pic_speed");         //播放电子图片的速度（10~30,数值越大速度越慢）

                Dictionary<string, List<string>> sysParam = null;

                //读取配置文件
                int loadResult = XmlFile.Read(readKey, out sysParam);
                // A result of 0 reads the XML dictionary, and 1 falls back to the INI section
                // device, the same section LoadZM9Setting uses.
                if (loadResult == 0)
                {
                    List<string> tempValue;
                    if (sysParam.TryGetValue("play", out tempValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tempValue);
                    }
                    if (sysParam.TryGetValue("advert", out tempValue))
                    {
                        sParam.AdvertList = tempValue;
                    }
                    if (sysParam.TryGetValue("bkgpic", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.BkgPicPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("qr_code", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.QRCodePath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("logo", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.LogoPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("welcome", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("double_module", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseVice = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("double_fullscreen", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("display_item_pic", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("play_pic_speed", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.PlayPicSpeed = SISString.TryToDecimal(tempValue[tempValue.Count - 1], 1.5m);
                    }
                }
                else if (loadResult == 1)
                {
                    #region 加载系统扩展参数
                    // Only the INI path forces this flag. On the XML path IsUseVice follows
                    // double_module.
                    sParam.IsUseVice = true;//该系统一直开启副屏

                    //从配置文件读取视频播放列表(包含6.8,5.5,16.5的内容播放列表)
                    string playListStr = IniFile.GetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                    // An absent key gives the empty default, which leaves PlayFileList at its
                    // default.
                    playListStr = playListStr.Trim();
                    if (!string.IsNullOrEmpty(playListStr))
                    {
                        string[] playArray = playListStr.Split(new char[] { '&' });
                        List<string> playList = new List<string>();
                        foreach (string playVideoPath in playArray)
                        {
                            if (playVideoPath != null && !string.IsNullOrEmpty(playVideoPath.Trim()))
                            {
                                //添加到播放列表中
                                if (SISString.CheckVideoOrPic(playVideoPath))
                                {
                                    playList.Add(playVideoPath.Trim());
                                }
                            }
                        }
                        sParam.PlayFileList = playList;//赋值给系统配置文件对象
                    }

                    //从配置文件读取视频播放列表
                    string advertVideoStr = IniFile.GetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    advertVideoStr = advertVideoStr.Trim();
                    if (!string.IsNullOrEmpty(advertVideoStr))
                    {
                        // Advert entries are split on '&' and skipped when blank, but they get no
                        // format check.
                        string[] advertVideoArray = advertVideoStr.Split(new char[] { '&' });
                        List<string> advertList = new List<string>();
                        foreach (string advertVideoPath in advertVideoArray)
                        {
                            if (advertVideoPath != null && !string.IsNullOrEmpty(advertVideoPath.Trim()))
                            {
                                advertList.Add(advertVideoPath.Trim());
                            }
                        }
                        sParam.AdvertList = advertList;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. IsUseVice stays true if the INI path had already been
                // entered.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }

        /// <summary>
        /// 加载ESHOP5系统设置参数
        /// </summary>
        /// <returns>ESHOP5系统设置参数</returns>
        private SettingParam LoadESHOP5Setting()
        {
            // Reads only the XML key file.
            SettingParam sParam = new SettingParam();
            try
            {
                //设置参数关键字列表
                List<string> readKey = new List<string>();
                readKey.Add("double_module");          //系统是否启用副屏功能
                readKey.Add("double_fullscreen");      //副屏播放模块是否全屏播放
                readKey.Add("display_item_pic");       //是否显示商品图片
                readKey.Add("play");                   //播放内容项路径
                readKey.Add("advert");                 //广告视频项路径
                readKey.Add("bkgpic");                 //未播放时显示的背景图片
                readKey.Add("qr_code");                //二维码图片
                readKey.Add("logo");                   //Logo图片
                readKey.Add("welcome");                //欢迎信息
                readKey.Add("show_item_list");         //是否靠右显示收款项列表
                readKey.Add("play_pic_speed");         //播放电子图片的速度（10~30,数值越大速度越慢）

                Dictionary<string, List<string>> sysParam = null;

                //读取配置文件
                if (XmlFile.Read(readKey, out sysParam) == 0)
                {
                    // Only a result of 0 is handled. Any other result returns defaults only.
                    List<string> tempValue;
                    if (sysParam.TryGetValue("play", out tempValue))
                    {
                        sParam.PlayFileList = CheckPlayFileFormat(tempValue);
                    }
                    if (sysParam.TryGetValue("advert", out tempValue))
                    {
                        sParam.AdvertList = tempValue;
                    }
                    if (sysParam.TryGetValue("bkgpic", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.BkgPicPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("qr_code", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.QRCodePath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("logo", out tempValue) && tempValue != null && tempValue.Count > 0 && SISString.CheckPic(tempValue[tempValue.Count - 1]))
                    {
                        sParam.LogoPath = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("welcome", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.WelcomeMsg = tempValue[tempValue.Count - 1];
                    }
                    if (sysParam.TryGetValue("double_module", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseVice = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("double_fullscreen", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsFullScreenPlay = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("display_item_pic", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsUseItemPic = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("show_item_list", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.IsShowItemList = tempValue[tempValue.Count - 1] == "1";
                    }
                    if (sysParam.TryGetValue("play_pic_speed", out tempValue) && tempValue != null && tempValue.Count > 0)
                    {
                        sParam.PlayPicSpeed = SISString.TryToDecimal(tempValue[tempValue.Count - 1], 1.5m);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, and the partly filled object is returned.
                LogWriter.WriteErrLog(ex);
            }

            //返回获取的设置参数
            return sParam;
        }
        #endregion

        /// <summary>
        /// 检查播放内容更新目录（用于检查指定播放内容更新目录下的视频或图片格式）
        /// </summary>
        /// <param name="paths">播放内容更新列表中的目录路径列表</param>
        /// <returns>指定播放内容更新目录下所有视频和图片的路径列表</returns>
        private List<string> CheckPlayFileFormat(List<string> paths)
        {
            // Always returns a new list, never null. A null input gives an empty list.
            List<string> playFileList = new List<string>();
            if (paths != null)
            {
                foreach (string path in paths)
                {
                    // Entries keep their order and are not trimmed, and rejected entries are
                    // dropped without notice. For example, ["a.mp4","x.txt"] gives ["a.mp4"] when
                    // CheckVideoOrPic rejects the second entry.
                    if (SISString.CheckVideoOrPic(path))
                    {
                        playFileList.Add(path);
                    }
                }
            }

            return playFileList;
        }

        /// <summary>
        /// 保存系统设置参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，2表示保存设置参数失败</returns>
        public int SaveSetting(SettingParam sParam)
        {
            // Starts at 1, which is returned unchanged when sParam is null or ProductVer matches
            // no branch. Every edition saver starts from 0.
            int result = 1;
            if (sParam != null)
            {
                // Same edition grouping as GetSetting, so each edition writes to the stores that
                // its loader reads.
                if (StartParam.ProductVer == ProductVerType.ZM9 ||
                    StartParam.ProductVer == ProductVerType.DEBUG ||
                    StartParam.ProductVer == ProductVerType.BALV3 ||
                    StartParam.ProductVer == ProductVerType.FSV9 ||
                    StartParam.ProductVer == ProductVerType.YYTV3 ||
                    StartParam.ProductVer == ProductVerType.BAKEV9
                    )
                {
                    result = this.SaveZM9Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.TDLS || StartParam.ProductVer == ProductVerType.TDCY)
                {
                    result = this.SaveTDSetting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.HBPOSEV9)
                {
                    result = this.SaveHBPOSEV9Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.EBEAUTY5)
                {
                    result = this.SaveEBEAUTY5Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.ISSYYTPROV3)
                {
                    result = this.SaveISSYYTPROV3Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.STOREV8 || StartParam.ProductVer == ProductVerType.SXPOS8)
                {
                    // STOREV8 and SXPOS8 share one saver, just as they share one loader.
                    result = this.SaveSTOREV8Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.ESHOP5)
                {
                    result = this.SaveESHOP5Setting(sParam);
                }
            }
            // The next LoadSetting (show_vice) reads the saved settings afresh.
            this.Setting = null;
            // The cache is dropped in every case, even when saving failed or sParam was null.
            return result;
        }

        #region 保存各模块设置参数
        /// <summary>
        /// 保存ZM9系统设置参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，2表示保存设置参数失败</returns>
        private int SaveZM9Setting(SettingParam sParam)
        {
            // The result is a sum: 2 if the local database write fails, 3 if the server write
            // fails, 4 if the XML write fails. So 0 is full success and 5 means both database
            // writes failed, which skips the XML step. 6 or 7 means one database write failed and
            // the XML write failed too.
            int result = 0;

            //向数据库写入单屏双屏参数
            Dictionary<string, string> writeDbValues = new Dictionary<string, string>();
            writeDbValues.Add("device_double_module", sParam.IsUseVice ? "1" : "0");
            writeDbValues.Add("device_display_item_pic", sParam.IsUseItemPic ? "1" : "0");
            writeDbValues.Add("device_double_FullScreen", sParam.IsFullScreenPlay ? "1" : "0");

            //保存参数到本地数据库
            IDbHelper dbHelper = new DbHelper();
            // The local and server writes run independently, so a local failure does not stop the
            // server write.
            if (!dbHelper.SaveParamToLocalDb(writeDbValues))
            {
                result += 2;
            }
            //保存参数到远程服务器数据库
            if (!dbHelper.SaveParamToServerDb(writeDbValues))
            {
                result += 3;
            }

            //本地或服务器数据库至少一处保存成功时保存配置参数到配置文件
            if (result < 4)
            {
                //保存参数到配置文件
                Dictionary<string, List<string>> saveValues = new Dictionary<string, List<string>>();
                // Reached only with result 0, 2 or 3. The lists are passed as they are, so a null
                // PlayFileList goes to XmlFile.Write unchanged. Each key is added once, because
                // Dictionary.Add throws on a duplicate key.
                saveValues.Add("play", sParam.PlayFileList);
                saveValues.Add("advert", sParam.AdvertList);

                List<string> tempValueList;
                string tempValue = sParam.BkgPicPath;//无背景图片路径则不写入配置文件，后续加载时若没有则使用默认背景图片
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("bkgpic", tempValueList);
                }
                tempValue = sParam.QRCodePath;//无二维码图片路径则不写入配置文件，后续加载时若没有则使用默认二维码图片
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("qr_code", tempValueList);
                }
                tempValue = sParam.LogoPath;//无Logo图片路径则不写入配置文件，后续加载时若没有则使用默认Logo图片
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("logo", tempValueList);
                }
                tempValue = sParam.WelcomeMsg;//无欢迎信息则不写入配置文件，后续加载时若没有则使用默认欢迎信息
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("welcome", tempValueList);
                }
                // show_item_list and play_pic_speed are always written, so after a save their
                // stored values replace the loader defaults.
                tempValueList = new List<string>();
                tempValueList.Add(sParam.IsShowItemList ? "1" : "0");
                saveValues.Add("show_item_list", tempValueList);
                tempValueList = new List<string>();
                // LoadZM9Setting reads this text back through SISString.TryToDecimal.
                tempValueList.Add(sParam.PlayPicSpeed.ToString());
                saveValues.Add("play_pic_speed", tempValueList);
                // This edition's flags go to the database, but this one goes to the XML file.
                // GetSetting reads it back through LoadVitalSettingFromXML.
                saveValues.Add("show_weight_info", new List<string> { sParam.ShowWeightInfo ? "1" : "0" });

                // A non-zero XmlFile.Write result adds 4 and leaves the INI lists untouched.
                if (XmlFile.Write(saveValues) != 0)
                {
                    result += 4;
                }
                else
                {
                    //清空原来配置文件中的系统配置参数
                    try
                    {
                        // Empties the INI lists that LoadZM9Setting falls back to, so a later
                        // INI-path load keeps the default lists. Any exception here is swallowed
                        // and does not change result.
                        IniFile.SetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                        IniFile.SetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 保存TD系统设置参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，2表示保存设置参数失败</returns>
        private int SaveTDSetting(SettingParam sParam)
        {
            // Besides 0 there are two outcomes. 2 means the local database write failed, which
            // also skips the XML write; 4 means the database write succeeded but the XML write
            // failed. This edition has no server write.
            int result = 0;

            #region 保存数据库参数
            //向数据库写入单屏双屏参数
            Dictionary<string, string> writeDbValues = new Dictionary<string, string>();
            writeDbValues.Add("device_double_module", sParam.IsUseVice ? "1" : "0");
            writeDbValues.Add("device_display_item_pic", sParam.IsUseItemPic ? "1" : "0");
            writeDbValues.Add("device_double_FullScreen", sParam.IsFullScreenPlay ? "1" : "0");
            // This edition keeps ShowWeightInfo in SysParms; the other savers write it to the XML.
            writeDbValues.Add("device_showWeightInfo", sParam.ShowWeightInfo ? "1" : "0");

            //保存参数到数据库
            IDbHelper dbHelper = new TDDbHelper();
            // Uses TDDbHelper, the same helper LoadTDSetting reads through.
            if (!dbHelper.SaveParamToLocalDb(writeDbValues))
            {
                result += 2;
            }
            #endregion

            //能到此步则保存本地数据库成功，保存配置参数到配置文件
            if (result < 2)
            {
                //保存参数到配置文件
                Dictionary<string, List<string>> saveValues = new Dictionary<string, List<string>>();
                // Same XML keys as SaveZM9Setting except show_weight_info, which was written to
                // the database above.
                saveValues.Add("play", sParam.PlayFileList);
                saveValues.Add("advert", sParam.AdvertList);

                List<string> tempValueList;
                string tempValue = sParam.BkgPicPath;//无背景图片路径则不写入配置文件，后续加载时若没有则使用默认背景图片
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("bkgpic", tempValueList);
                }
                tempValue = sParam.QRCodePath;//无二维码图片路径则不写入配置文件，后续加载时若没有则使用默认二维码图片
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("qr_code", tempValueList);
                }
                tempValue = sParam.LogoPath;//无Logo图片路径则不写入配置文件，后续加载时若没有则使用默认Logo图片
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("logo", tempValueList);
                }
                tempValue = sParam.WelcomeMsg;//无欢迎信息则不写入配置文件，后续加载时若没有则使用默认欢迎信息
                if (!string.IsNullOrEmpty(tempValue))
                {
                    tempValueList = new List<string>();
                    tempValueList.Add(tempValue);
                    saveValues.Add("welcome", tempValueList);
                }
                tempValueList = new List<string>();
                tempValueList.Add(sParam.IsShowItemList ? "1" : "0");
                saveValues.Add("show_item_list", tempValueList);
                tempValueList = new List<string>();
                tempValueList.Add(sParam.PlayPicSpeed.ToString());
                saveValues.Add("play_pic_speed", tempValueList);

                // No INI clearing follows, because LoadTDSetting has no INI fallback.
                if (XmlFile.Write(saveValues) != 0)
                {
                    result += 4;
                }
            }
            return result;
        }

        /// <summary>
        /// 保存HBPOSEV9系统设置参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，4表示保存设置参数失败</returns>
        private int SaveHBPOSEV9Setting(SettingParam sParam)
        {
            // Writes every field, flags included, to the XML file in one call. Returns 0 on
            // success, or 4 when XmlFile.Write returns non-zero.
            int result = 0;

            //保存参数到配置文件
            Dictionary<string, List<string>> saveValues = new Dictionary<string, List<string>>();

            List<string> tempValueList = new List<string>();
            // Each flag is a single-element list holding "1" or "0", matching the loaders, which
            // read the last list entry.
            tempValueList.Add(sParam.IsUseVice ? "1" : "0");
            saveValues.Add("double_module", tempValueList);//单双屏参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            saveValues.Add("double_FullScreen", tempValueList);//是否全屏播放参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            saveValues.Add("display_item_pic", tempValueList);//是否显示商品图片参数 1/0

            // A null PlayFileList or AdvertList is passed on unchanged.
            saveValues.Add("play", sParam.PlayFileList);
            saveValues.Add("advert", sParam.AdvertList);
            string tempValue = sParam.BkgPicPath;//无背景图片路径则不写入配置文件，后续加载时若没有则使用默认背景图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("bkgpic", tempValueList);
            }
            tempValue = sParam.QRCodePath;//无二维码图片路径则不写入配置文件，后续加载时若没有则使用默认二维码图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("qr_code", tempValueList);
            }
            tempValue = sParam.LogoPath;//无Logo图片路径则不写入配置文件，后续加载时若没有则使用默认Logo图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("logo", tempValueList);
            }
            tempValue = sParam.WelcomeMsg;//无欢迎信息则不写入配置文件，后续加载时若没有则使用默认欢迎信息
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("welcome", tempValueList);
            }
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsShowItemList ? "1" : "0");
            saveValues.Add("show_item_list", tempValueList);
            tempValueList = new List<string>();
            tempValueList.Add(sParam.PlayPicSpeed.ToString());
            saveValues.Add("play_pic_speed", tempValueList);
            // Written for GetSetting's overlay through LoadVitalSettingFromXML, because this
            // edition's loader does not read this key itself.
            saveValues.Add("show_weight_info", new List<string> { sParam.ShowWeightInfo ? "1" : "0" });

            // Nothing is written to the INI file for this edition, because its loader has no INI
            // path.
            if (XmlFile.Write(saveValues) != 0)
            {
                result += 4;
            }

            return result;
        }

        /// <summary>
        /// 保存EBEAUTY5系统设置参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，4表示保存设置参数失败</returns>
        private int SaveEBEAUTY5Setting(SettingParam sParam)
        {
            // Same XML layout as SaveHBPOSEV9Setting. After a successful write it also resets the
            // pos INI keys that LoadEBEAUTY5Setting falls back to.
            int result = 0;

            //保存参数到配置文件
            Dictionary<string, List<string>> saveValues = new Dictionary<string, List<string>>();

            List<string> tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseVice ? "1" : "0");
            saveValues.Add("double_module", tempValueList);//单双屏参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            saveValues.Add("double_FullScreen", tempValueList);//是否全屏播放参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            saveValues.Add("display_item_pic", tempValueList);//是否显示商品图片参数 1/0

            saveValues.Add("play", sParam.PlayFileList);
            saveValues.Add("advert", sParam.AdvertList);
            string tempValue = sParam.BkgPicPath;//无背景图片路径则不写入配置文件，后续加载时若没有则使用默认背景图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("bkgpic", tempValueList);
            }
            tempValue = sParam.QRCodePath;//无二维码图片路径则不写入配置文件，后续加载时若没有则使用默认二维码图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("qr_code", tempValueList);
            }
            tempValue = sParam.LogoPath;//无Logo图片路径则不写入配置文件，后续加载时若没有则使用默认Logo图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("logo", tempValueList);
            }
            tempValue = sParam.WelcomeMsg;//无欢迎信息则不写入配置文件，后续加载时若没有则使用默认欢迎信息
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("welcome", tempValueList);
            }
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsShowItemList ? "1" : "0");
            saveValues.Add("show_item_list", tempValueList);
            tempValueList = new List<string>();
            tempValueList.Add(sParam.PlayPicSpeed.ToString());
            saveValues.Add("play_pic_speed", tempValueList);
            saveValues.Add("show_weight_info", new List<string> { sParam.ShowWeightInfo ? "1" : "0" });

            if (XmlFile.Write(saveValues) != 0)
            {
                result += 4;
            }
            else
            {
                //清空原来配置文件中的系统配置参数
                try
                {
                    // After a successful XML write, the INI fallback is reset: double_module
                    // becomes "0" and both lists become empty. A later INI-path load therefore
                    // gives IsUseVice false and default lists. Exceptions are swallowed and result
                    // stays 0.
                    IniFile.SetLocalSysParam("pos", "double_module", "0", StartParam.IniFilePath);
                    IniFile.SetLocalSysParam("pos", "player_list", "", StartParam.IniFilePath);
                    IniFile.SetLocalSysParam("pos", "adp_list", "", StartParam.IniFilePath);
                }
                catch (Exception)
                {
                    
                }
            }

            return result;
        }

        /// <summary>
        /// 保存ESHOP5系统设置参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，4表示保存设置参数失败</returns>
        private int SaveESHOP5Setting(SettingParam sParam)
        {
            // Saves to the XML file only, with no INI step. Returns 0 on success or 4 on a failed
            // write.
            int result = 0;

            //保存参数到配置文件
            Dictionary<string, List<string>> saveValues = new Dictionary<string, List<string>>();

            List<string> tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseVice ? "1" : "0");
            saveValues.Add("double_module", tempValueList);//单双屏参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            saveValues.Add("double_FullScreen", tempValueList);//是否全屏播放参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            saveValues.Add("display_item_pic", tempValueList);//是否显示商品图片参数 1/0

            saveValues.Add("play", sParam.PlayFileList);
            saveValues.Add("advert", sParam.AdvertList);
            string tempValue = sParam.BkgPicPath;//无背景图片路径则不写入配置文件，后续加载时若没有则使用默认背景图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("bkgpic", tempValueList);
            }
            tempValue = sParam.QRCodePath;//无二维码图片路径则不写入配置文件，后续加载时若没有则使用默认二维码图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("qr_code", tempValueList);
            }
            tempValue = sParam.LogoPath;//无Logo图片路径则不写入配置文件，后续加载时若没有则使用默认Logo图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("logo", tempValueList);
            }
            tempValue = sParam.WelcomeMsg;//无欢迎信息则不写入配置文件，后续加载时若没有则使用默认欢迎信息
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("welcome", tempValueList);
            }
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsShowItemList ? "1" : "0");
            saveValues.Add("show_item_list", tempValueList);
            tempValueList = new List<string>();
            tempValueList.Add(sParam.PlayPicSpeed.ToString());
            saveValues.Add("play_pic_speed", tempValueList);
            saveValues.Add("show_weight_info", new List<string> { sParam.ShowWeightInfo ? "1" : "0" });

            // Adds 4 on any non-zero write result. No other failure is counted.
            if (XmlFile.Write(saveValues) != 0)
            {
                result += 4;
            }

            return result;
        }

        /// <summary>
        /// 保存ISSYYTPROV3系统设置参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，4表示保存设置参数失败</returns>
        private int SaveISSYYTPROV3Setting(SettingParam sParam)
        {
            // Saves to the XML file only, with the same keys and the same 0 or 4 result as
            // SaveESHOP5Setting.
            int result = 0;

            //保存参数到配置文件
            Dictionary<string, List<string>> saveValues = new Dictionary<string, List<string>>();

            List<string> tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseVice ? "1" : "0");
            saveValues.Add("double_module", tempValueList);//单双屏参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            saveValues.Add("double_FullScreen", tempValueList);//是否全屏播放参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            saveValues.Add("display_item_pic", tempValueList);//是否显示商品图片参数 1/0

            saveValues.Add("play", sParam.PlayFileList);
            saveValues.Add("advert", sParam.AdvertList);
            string tempValue = sParam.BkgPicPath;//无背景图片路径则不写入配置文件，后续加载时若没有则使用默认背景图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("bkgpic", tempValueList);
            }
            tempValue = sParam.QRCodePath;//无二维码图片路径则不写入配置文件，后续加载时若没有则使用默认二维码图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("qr_code", tempValueList);
            }
            tempValue = sParam.LogoPath;//无Logo图片路径则不写入配置文件，后续加载时若没有则使用默认Logo图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("logo", tempValueList);
            }
            tempValue = sParam.WelcomeMsg;//无欢迎信息则不写入配置文件，后续加载时若没有则使用默认欢迎信息
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("welcome", tempValueList);
            }
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsShowItemList ? "1" : "0");
            saveValues.Add("show_item_list", tempValueList);
            tempValueList = new List<string>();
            tempValueList.Add(sParam.PlayPicSpeed.ToString());
            saveValues.Add("play_pic_speed", tempValueList);
            saveValues.Add("show_weight_info", new List<string> { sParam.ShowWeightInfo ? "1" : "0" });

            // Adds 4 on a failed write. There is no INI fallback to clear for this edition.
            if (XmlFile.Write(saveValues) != 0)
            {
                result += 4;
            }

            return result;
        }

        /// <summary>
        /// 保存STOREV8系统扩展参数
        /// </summary>
        /// <param name="sParam">保存有系统配置参数信息的SettingParam</param>
        /// <returns>0表示保存成功，4表示保存设置参数失败</returns>
        private int SaveSTOREV8Setting(SettingParam sParam)
        {
            // Used for both STOREV8 and SXPOS8. After a successful XML write it empties the
            // device-section INI lists that LoadSTOREV8Setting falls back to.
            int result = 0;

            //保存参数到配置文件
            Dictionary<string, List<string>> saveValues = new Dictionary<string, List<string>>();

            List<string> tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseVice ? "1" : "0");
            saveValues.Add("double_module", tempValueList);//单双屏参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsFullScreenPlay ? "1" : "0");
            saveValues.Add("double_FullScreen", tempValueList);//是否全屏播放参数 1/0
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsUseItemPic ? "1" : "0");
            saveValues.Add("display_item_pic", tempValueList);//是否显示商品图片参数 1/0

            saveValues.Add("play", sParam.PlayFileList);
            saveValues.Add("advert", sParam.AdvertList);
            string tempValue = sParam.BkgPicPath;//无背景图片路径则不写入配置文件，后续加载时若没有则使用默认背景图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("bkgpic", tempValueList);
            }
            tempValue = sParam.QRCodePath;//无二维码图片路径则不写入配置文件，后续加载时若没有则使用默认二维码图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("qr_code", tempValueList);
            }
            tempValue = sParam.LogoPath;//无Logo图片路径则不写入配置文件，后续加载时若没有则使用默认Logo图片
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("logo", tempValueList);
            }
            tempValue = sParam.WelcomeMsg;//无欢迎信息则不写入配置文件，后续加载时若没有则使用默认欢迎信息
            if (!string.IsNullOrEmpty(tempValue))
            {
                tempValueList = new List<string>();
                tempValueList.Add(tempValue);
                saveValues.Add("welcome", tempValueList);
            }
            tempValueList = new List<string>();
            tempValueList.Add(sParam.IsShowItemList ? "1" : "0");
            saveValues.Add("show_item_list", tempValueList);
            tempValueList = new List<string>();
            tempValueList.Add(sParam.PlayPicSpeed.ToString());
            saveValues.Add("play_pic_speed", tempValueList);
            saveValues.Add("show_weight_info", new List<string> { sParam.ShowWeightInfo ? "1" : "0" });

            // A failed write adds 4 and skips the INI clearing, so the fallback lists stay as they
            // were.
            if (XmlFile.Write(saveValues) != 0)
            {
                result += 4;
            }
            else
            {
                //清空原来配置文件中的系统配置参数
                try
                {
                    // IsUseVice is not written to the INI file, because the loader's INI path
                    // forces it to true anyway. Exceptions here are swallowed and result stays 0.
                    IniFile.SetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                    IniFile.SetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                }
                catch (Exception)
                {

                }
            }

            return result;
        }
        #endregion
    }
}
