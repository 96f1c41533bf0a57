/*
 * Stores named lists of strings in an XML file at StartParam.XmlFilePath, with a root "settings"
 * element that holds one "<key>s" container per key, each containing "<key>" items. Write rebuilds
 * the entire file from a dictionary, and Read gets lists back for the keys requested. Both trim
 * keys and lower-case them, so a key is matched without regard to case. Both return an integer
 * code rather than throwing, and they log any exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ViceDisplay
{
    /// <summary>
    /// XML文件格式
    /// <?xml version="1.0" encoding="utf-8" ?> 
    /// <settings>
    /// <ip>192.168.125.81</ip>
    /// </settings>
    /// </summary>
    public class XmlFile
    {
        /// <summary>
        /// 读取XML文件中参数
        /// </summary>
        /// <param name="noteName">节点名称集合</param>
        /// <param name="param">返回结果集</param>
        /// <returns>结果代码：0：成功 1：指定文件不存在 2:其它错误</returns>
        public static int Read(List<string> noteName, out Dictionary<string, List<string>> param)
        {
            int resultCode = 0;
            // The out dictionary is always created, so on any code it is non-null and may simply
            // be empty.
            param = new Dictionary<string, List<string>>();

            try
            {
                if (File.Exists(StartParam.XmlFilePath))
                {
                    // Code 0 is also returned when no names are given or when the file has no
                    // settings element, with an empty result.
                    if (noteName != null && noteName.Count > 0)
                    {
                        //设置文件属性以保证其可以读写
                        File.SetAttributes(StartParam.XmlFilePath, FileAttributes.Normal);

                        XmlDocument doc = new XmlDocument();
                        doc.Load(StartParam.XmlFilePath);
                        XmlNodeList settingsList = doc.SelectNodes("descendant::settings");

                        if (settingsList != null && settingsList.Count > 0)
                        {
                            XmlNodeList tempList;
                            XmlNodeList tempNodeList;
                            List<String> tempValue;
                            string tempKey;
                            foreach (var name in noteName)
                            {
                                if (name != null && !string.IsNullOrEmpty(name.Trim()))
                                {
                                    tempKey = name.Trim().ToLower();
                                    if (!param.ContainsKey(tempKey))//不重复读取，若Key已存在，则忽略。
                                    {
                                        // Only the last settings element, and below it only the
                                        // last container, is searched. For key "ip" the container
                                        // is "ips" and the items are "ip".
                                        tempList = settingsList[settingsList.Count - 1].SelectNodes("descendant::" + tempKey + "s");
                                        if (tempList != null && tempList.Count > 0)
                                        {
                                            tempNodeList = tempList[tempList.Count - 1].SelectNodes("descendant::" + tempKey);
                                            if (tempNodeList != null && tempNodeList.Count > 0)
                                            {
                                                tempValue = new List<string>();
                                                foreach (XmlNode node in tempNodeList)
                                                {
                                                    // Items that are blank or longer than 500 characters
                                                    // after trimming are dropped. A key whose items are
                                                    // all dropped still appears, mapped to an empty
                                                    // list.
                                                    if (node.InnerText != null && !string.IsNullOrEmpty(node.InnerText.Trim()) && node.InnerText.Trim().Length <= 500)
                                                    {
                                                        tempValue.Add(node.InnerText.Trim());
                                                    }
                                                }
                                                if (param.ContainsKey(tempKey))
                                                {
                                                    param.Remove(tempKey);
                                                }
                                                param.Add(tempKey, tempValue);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Code 1 means the file is missing. Code 2, set below, covers load or parse
                    // failures.
                    resultCode = 1;
                }
            }
            catch (Exception err)
            {
                resultCode = 2;
                LogWriter.WriteErrLog(err);
            }

            return resultCode;
        }

        /// <summary>
        /// 保存内容到XML文件，xml文件如果不存在则创建。
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns>0成功,其它值失败</returns>
        public static int Write(Dictionary<string, List<string>> param)
        {
            int resultCode = 0;

            try
            {
                if (param == null)
                {
                    // A null dictionary gives code 1 and leaves any existing file untouched.
                    resultCode = 1;
                }
                else
                {
                    //设置文件属性以保证其可以读写
                    if (File.Exists(StartParam.XmlFilePath))
                    {
                        File.SetAttributes(StartParam.XmlFilePath, FileAttributes.Normal);
                    }
                    // A new document is built and saved over the file, so keys that are not in
                    // param are lost rather than merged.
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = doc.CreateElement("settings");
                    doc.AppendChild(root);

                    XmlElement mele, iele;
                    foreach (var item in param)
                    {
                        // Keys "settings" and "setting" are refused because they would give
                        // elements named "settings", which Read's descendant::settings query would
                        // confuse with the root.
                        if (item.Key != null && !string.IsNullOrEmpty(item.Key.Trim())
                            && item.Key.Trim().ToLower() != "settings" && item.Key.Trim().ToLower() != "setting")
                        {
                            mele = doc.CreateElement(item.Key.Trim().ToLower() + "s");
                            root.AppendChild(mele);
                            if (item.Value != null && item.Value.Count > 0)
                            {
                                foreach (var ty in item.Value)
                                {
                                    // Blank values are not written. A key with no non-blank values
                                    // still gets an empty container element.
                                    if (ty != null && !string.IsNullOrEmpty(ty.Trim()))
                                    {
                                        iele = doc.CreateElement(item.Key.Trim().ToLower());
                                        iele.InnerText = ty.Trim();
                                        mele.AppendChild(iele);
                                    }
                                }
                            }
                        }
                    }

                    doc.Save(StartParam.XmlFilePath);
                }
            }
            catch (Exception err)
            {
                resultCode = 2;
                LogWriter.WriteErrLog(err);
            }

            return resultCode;
        }
    }
}
