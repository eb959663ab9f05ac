/*
 * SmVolume names a storage volume by filer and volume, built either from a "filer:volume" string
 * or from a slash-separated filer path whose third segment is the volume. Volumes match by filer
 * and volume alone, case-insensitively, through ==, != and CompareTo; LUN path, GUID and mount
 * point play no part. SmVolumes wraps a list of them, SmObjVolumeInfo ties an SmObject to its
 * volumes and optional co-objects, and SmVolumeGroupInfo gathers several such entries under a new
 * Guid. Many helpers catch every exception and return an empty string, false or true instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Management;
using Microsoft.Win32;
using SnapDrive.Nsf.Interfaces;
using SDServiceProxy;

namespace GaldaLor.SnapManager
{
    public class SmVolume : IComparable
    {
        public bool bShared = false;
        public string strFiler = string.Empty;
        public string strVolume = string.Empty;

        /// <summary>
        /// Set only by the filer-path constructor, and only when that path has more than three
        /// slash segments.
        /// </summary>
        public string strLUNPath = string.Empty;
        public string strVolumeGuid = string.Empty;
        public string strMountPoint = string.Empty;

        public SmVolume()
        {
        }

        public SmVolume(string filer, string volume)
        {
            strFiler = filer;
            strVolume = volume;
        }
        /// <summary>
        /// The volume comes from the path. Example: "/vol/vol1/lun1" splits into "", "vol", "vol1"
        /// and "lun1", giving volume "vol1" and, since there are four items, a stored LUN path.
        /// "/vol/vol1" gives "vol1" with no LUN path.
        /// </summary>
        public SmVolume(string filer, string filerPath, bool bPath)
        {
            strFiler = filer;
            bool bLunPath = false;
            strVolume = GetVol(filerPath, out bLunPath);
            if (bLunPath)
            {
                strLUNPath = filerPath;
            }
        }
        /// <summary>
        /// Splits on colons and takes the first two parts. "filer1:vol1" gives filer "filer1" and
        /// volume "vol1", and "a:b:c" gives "a" and "b". A string with no colon leaves both fields
        /// empty.
        /// </summary>
        public SmVolume(string vol)
        {
            if (string.IsNullOrEmpty(vol))
            {
                return;
            }

            String[] vols;
            vols = vol.Split(new char[] { ':' });

            if ((vols != null) && (vols.Length < 2))
            {
                return;
            }

            strFiler = vols[0];
            strVolume = vols[1];
        }

        /// <summary>
        /// Fewer than three segments yield an empty volume. More than three mark the path as a LUN
        /// path, because something follows the volume segment.
        /// </summary>
        protected static string GetVol(string filerPath, out bool isLunPath)
        {
            isLunPath = false;
            try
            {
                if (string.IsNullOrEmpty(filerPath))
                {
                    return string.Empty;
                }
                //Sanity 
                string[] pathItems = filerPath.Split(new char[] { '/' });
                if ((null == pathItems) || (pathItems.Length < 3))  //Sanity of the sanity
                {
                    return string.Empty;
                }
                if (pathItems.Length > 3)
                {
                    isLunPath = true;
                }
                // For a path with a leading slash, index 0 is the empty text before it, so index 2
                // is the segment after the first named one.
                return pathItems[2];
            }
            catch (Exception)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
        public static string GetVol(string filerPath)
        {
            bool bLunPath = false;
            return GetVol(filerPath, out bLunPath);
        }

        /// <summary>
        /// To set the filer volume on lun path.
        /// </summary>
        /// <param name="lunpath">Lunpath</param>
        /// <param name="replaceVolume">filer volume</param>
        /// <returns>New Lun path</returns>
        public static string SetVol(string lunpath, string replaceVolume)
        {
            // Needs at least four segments, so only LUN paths are rewritten. Example:
            // "/vol/vol1/lun1" with "vol2" becomes "/vol/vol2/lun1". Empty input, a shorter path
            // or any exception returns an empty string.
            string lunResult = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(lunpath) || (string.IsNullOrEmpty(replaceVolume)))
                {
                    return string.Empty;
                }
                //Sanity 
                string[] pathItems = lunpath.Split(new char[] { '/' });
                if ((null == pathItems) || (pathItems.Length < 4))  //Sanity of the sanity
                {
                    return string.Empty;
                }
                pathItems[2] = replaceVolume;
                //Reconstruct
                foreach (string item in pathItems)
                {
                    lunResult += item;
                    lunResult += @"/";
                }
                // Each item was followed by a slash, so one trailing slash is cut off. The empty
                // first item puts the leading slash back.
                lunResult = lunResult.Substring(0, lunResult.Length - 1);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }

            return lunResult;
        }
        /// <summary>
        /// Lowercases both parts, so "Filer1" and "Vol1" give "filer1:vol1". VolumeExists matches
        /// against this form, and a null field is caught and turns into an empty string.
        /// </summary>
        public string Volume
        {get
            {
                try
                {
                    return strFiler.ToLower() + ":" + strVolume.ToLower();
                }
                catch (Exception)
                {
                    return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public string VolumeGuid
        {
            get { return strVolumeGuid; }
            set { strVolumeGuid = value; }
        }

        public string MountPoint
        {
            get { return strMountPoint; }
            set { strMountPoint = value; }
        }

        public string GetDescription()
        {
            return "Filer: " + strFiler + " Volume: " + strVolume + " LunPath: " + strLUNPath + " VolumeGuid: " + strVolumeGuid + " Moun tpoint: " + strMountPoint;
        }

        #region IComparable Members

        /// <summary>
        /// Returns 0 only when filer and volume match case-insensitively and -1 otherwise, whatever
        /// the order of the two, so it tells equal from unequal but does not rank volumes. Null or
        /// a non-SmVolume gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            SmVolume otherSmVolume = obj as SmVolume;
            if (null == otherSmVolume) 
            {
                return 1;
            }

            if ((this.strFiler.ToLower() == otherSmVolume.strFiler.ToLower()) && (this.strVolume.ToLower() == otherSmVolume.strVolume.ToLower()))
            {
                return 0;
            }

            return (-1);
        }
        /// <summary>
        /// ReferenceEquals first makes two nulls equal. The casts to object make the null checks
        /// skip this operator, which would otherwise call itself. An exception, such as from a null
        /// field, gives false.
        /// </summary>
        public static bool operator == (SmVolume vol1, SmVolume vol2) 
        {
            try
            {
                if (object.ReferenceEquals(vol1, vol2))
                {
                    return true;
                }
                if ((((object) vol1) == null) || (((object) vol2) == null))
                {
                    return false;
                }
                if ((vol1.strFiler.ToLower() == vol2.strFiler.ToLower()) && (vol1.strVolume.ToLower() == vol2.strVolume.ToLower()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Mirrors ==, so an exception counts as not equal and gives true.
        /// </summary>
        public static bool operator != (SmVolume vol1, SmVolume vol2)
        {
            try
            {
                if (object.ReferenceEquals(vol1, vol2))
                {
                    return false;
                }
                if ((((object)vol1) == null) || (((object)vol2) == null))
                {
                    return true;
                }

                if ((vol1.strFiler.ToLower() == vol2.strFiler.ToLower()) && (vol1.strVolume.ToLower() == vol2.strVolume.ToLower()))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
            catch
            {
                return true;
            }
        }

        #endregion
    }

    public class SmVolumes
    {
        public List<SmVolume> volumes = new List<SmVolume>();

        public SmVolumes()
        {
        }

        public SmVolumes(List<SmVolume> vols)
        {
            // Keeps the caller's list itself, so later changes made through either reference are
            // seen by both.
            volumes = vols;
        }
    }

    public class SmObjVolumeInfo
    {
        public SmObject obj;
        public SmVolumes vols = new SmVolumes();

        /// <summary>
        /// May be null. ToString checks it before walking the co-objects.
        /// </summary>
        public List<SmObjVolumeInfo> lstCoObjects;

        public SmObjVolumeInfo()
        {
        }

        /// <summary>
        /// The stored Volume values are already lowercase and the argument is lowercased too, so
        /// strVol must have the "filer:volume" form. Example: "Filer1:Vol1" matches a volume with
        /// filer "filer1" and volume "vol1".
        /// </summary>
        public bool VolumeExists(string strVol)
        {
            try
            {
                if (string.IsNullOrEmpty(strVol))
                {
                    return false;
                }
                
                if ((null == vols) || (null==vols.volumes) || (vols.volumes.Count<=0))
                {
                    return false;
                }

                foreach(SmVolume v in vols.volumes)
                {
                    if(v.Volume.ToLower() == strVol.ToLower())
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the object line, then one line per volume, then each co-object's text in turn,
        /// recursing through nested co-objects. obj and vols must not be null, because nothing here
        /// catches an exception.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("SmObject ID  = ");
            builder.Append(obj.Id);
            builder.Append(" , SmObject Name = ");
            builder.Append(obj.Name);
            builder.Append(", SmObjectHost = ");
            builder.Append(obj.Host);
            builder.Append(System.Environment.NewLine);
            foreach (SmVolume vol in vols.volumes)
            {
                builder.Append("SmVolumes volume = ");
                builder.Append(vol.Volume);
                builder.Append(", SmVolumes volume guid = ");
                builder.Append(vol.VolumeGuid);
                builder.Append(System.Environment.NewLine);
            }
            if (lstCoObjects != null && lstCoObjects.Count > 0)
            {
                builder.Append(" lstCoObjects  ");
                builder.Append(System.Environment.NewLine);
                foreach (SmObjVolumeInfo coobJInfo in lstCoObjects)
                {
                    builder.Append(coobJInfo.ToString());
                }
            }
            return builder.ToString();
        }
    }

    public class SmVolumeGroupInfo
    {
        public Guid id;
        public List<SmObjVolumeInfo> objInfo = new List<SmObjVolumeInfo>();

        public SmVolumeGroupInfo()
        {
            // Each group gets a new identifier on construction, so two groups never share an id by
            // default.
            id = System.Guid.NewGuid();
        }

        /// <summary>
        /// Joins the object descriptions with spaces and wraps them in brackets, for example "[a b
        /// ]" for two entries. A null entry or object makes it return an empty string.
        /// </summary>
        public string GetDescription()
        {
            try
            {
                string strResult = string.Empty;

                foreach(SmObjVolumeInfo op in objInfo)
                {
                    strResult = strResult + op.obj.GetDescription() + " ";
                }
                strResult = "[" + strResult + "]";
                return strResult;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the objects in the same order as objInfo, with one entry per element, nulls
        /// included.
        /// </summary>
        public List<SmObject> GetSmObjects()
        {
            List<SmObject> objects = new List<SmObject>();

            foreach (SmObjVolumeInfo op in objInfo)
            {
                objects.Add(op.obj);
            }

            return objects;
        }

        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("Id  = ");
            builder.Append(id);
            builder.Append(System.Environment.NewLine);
            foreach (SmObjVolumeInfo info in objInfo)
            {
                builder.Append(info.ToString());
                builder.Append(System.Environment.NewLine);
            }
            return builder.ToString();
        }
    }
}
