/*
 * Supplies the device-not-ready message text, choosing a language from the current culture name.
 * DeviceNotReady returns a Japanese, Simplified Chinese or German message for matching culture
 * names and English otherwise. DeviceNotReadyLocalized returns the same English text, ending in
 * CRLF, for every culture.
 */
using System;

namespace GaldaLor.SnapManager
{
    public static class LocalizedStrings
    {
        #region " Constant Strings "

        public static string DeviceNotReady
        {
            get
            {
                string strDeviceNotReady = string.Empty;
                // The name is lower-cased, so "de-DE" and "de-de" match the same case; neutral
                // "de" has its own label, while a German region not listed, such as "de-be", gets
                // the English default.
                switch (System.Globalization.CultureInfo.CurrentCulture.Name.ToLower())
                {
                    case "ja-jp":
                        strDeviceNotReady = "デバイスの準備ができていません。";
                        break;
                    case "zh-cn":
                        strDeviceNotReady = "设备未就绪。";
                        break;
                    case "de":
                    case "de-de":
                    case "de-ch":
                    case "de-at":
                    case "de-lu":
                    case "de-li":
                        strDeviceNotReady = "Das Gerät ist nicht bereit.";
                        break;

                    default:
                        strDeviceNotReady = "The device is not ready";
                        break;
                }

                return strDeviceNotReady;
            }
        }


        public static string DeviceNotReadyLocalized
        {
            get
            {
                string strDeviceNotReadyLocalized = string.Empty;

                switch (System.Globalization.CultureInfo.CurrentCulture.Name.ToLower())
                {
                    case "ja-jp":
                        break;
                    case "zh-cn":
                        break;
                    case "de":
                    case "de-de":
                    case "de-ch":
                    case "de-at":
                    case "de-lu":
                    case "de-li":
                        break;
                }
                // This assignment follows the switch and is reached for every culture.
                strDeviceNotReadyLocalized = "The device is not ready, please check to see the report path is accessible and then try again.\r\n";

                return strDeviceNotReadyLocalized;
            }
        }

        #endregion " Constant Strings "
    }
}
