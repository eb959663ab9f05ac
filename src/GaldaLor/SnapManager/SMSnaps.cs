/*
 * Models a storage snapshot as a name tied to an SmVolume, which carries the storage system,
 * volume name, GUID, LUN path, mount point and shared flag, and keeps such snapshots in a list
 * that drops repeats. The read-only properties read through the held volume and return empty
 * string, zero or false instead of throwing when that read fails, for example when the volume is
 * null. Equals, the == and != operators and CompareTo all treat two snaps as the same when snap
 * name, volume name and storage system match ignoring case. SmSnapList relies on that == to decide
 * whether a snap is already present before adding it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// A snapshot name paired with the volume it belongs to; the volume supplies every property
    /// except Snap and CreationTime.
    /// </summary>
    [DataContract]
    public class SmSnap : System.IComparable
    {
        public SmSnap()
        {
        }
        
        #region member variables
        public string strSnap = string.Empty;
        /// <summary>
        /// Starts as a fresh SmVolume so the parameterless constructor never leaves the property
        /// getters reading a null volume.
        /// </summary>
        public SmVolume vol = new SmVolume();
        /// <summary>
        /// Only the seven-argument constructor sets this; every other constructor leaves it at 0.
        /// </summary>
        public ulong creationTime;
        #endregion

        #region constructors
        /// <summary>
        /// Builds a new volume from the storage system and volume name; GUID, mount point and
        /// shared flag are not set here.
        /// </summary>
        public SmSnap(string strFiler, string strVol, string snap)
        {
            this.vol = new SmVolume(strFiler, strVol);
            this.strSnap = snap;
        }

        public SmSnap(string strFiler, string strVol, string snap, string strVolumeGuid, string strMntPt, bool bShared)
        {
            vol = new SmVolume(strFiler, strVol);
            vol.VolumeGuid = strVolumeGuid;
            vol.MountPoint = strMntPt;
            vol.bShared = bShared;
            strSnap = snap;
        }

        /// <summary>
        /// Same as the six-argument constructor, plus the creation time that CreationTime later
        /// returns.
        /// </summary>
        public SmSnap(string strFiler, string strVol, string snap, string strVolumeGuid, string strMntPt, bool bShared, ulong creationTime)
        {
            vol = new SmVolume(strFiler, strVol);
            vol.VolumeGuid = strVolumeGuid;
            vol.MountPoint = strMntPt;
            vol.bShared = bShared;
            strSnap = snap;
            this.creationTime = creationTime;
        }

        /// <summary>
        /// Stores the given volume as passed, null included; a null volume makes the volume-based
        /// getters return their fallback values.
        /// </summary>
        public SmSnap(string snap, SmVolume volume)
        {
            vol = volume;
            strSnap = snap;
        }
        #endregion constructors

        #region public methods

        /// <summary>
        /// Gets the snap associated with the instance
        /// </summary>
        public string Snap
        {
            get
            {
                try
                {
                    // Returns the name exactly as stored, which is null if a constructor was
                    // handed null.
                    return this.strSnap;
                }
                catch (System.Exception)
                {
                    return string.Empty;
                }
                catch  //exception
                {
                    return string.Empty;
                }
            }
        }


        /// <summary>
        /// Gets the creation time of the snap
        /// </summary>
        public ulong CreationTime
        {
            get
            {
                try
                {
                    return this.creationTime;
                }
                catch (System.Exception)
                {
                    return 0;
                }
                catch  //exception
                {
                    return 0;
                }
            }
        }



        /// <summary>
        /// sets a new volume in the lunpath
        /// </summary>
        /// <returns></returns>
        public static string SetVol(string lunpath, string replaceVolume)
        {
            // Splits on '/', replaces the third segment and joins the segments with '/'. For
            // example, "/vol/vol1/lun1" with "vol2" gives "/vol/vol2/lun1". Empty input or fewer
            // than three segments gives an empty string.
            string retVal = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(lunpath) || string.IsNullOrEmpty(replaceVolume))
                {
                    return string.Empty;
                }
                string[] split = lunpath.Split('/');
                // A leading '/' makes the first segment empty, so in "/vol/vol1/lun1" the segments
                // are "", "vol", "vol1", "lun1" and index 2 is the volume name.
                if ((null == split) || (split.Length < 3)) return string.Empty;
                split[2] = replaceVolume;
                foreach (string s in split)
                {
                    retVal += s;
                    retVal += "/";
                }
                // Removes the '/' appended after the last segment.
                retVal = retVal.Substring(0, retVal.Length - 1);
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
            catch  //exception
            {
                return string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Gets the volume associated with the instance
        /// </summary>
        public string Volume
        {
            get
            {
                try
                {
                    // A null vol raises NullReferenceException here, which the catch turns into an
                    // empty string; the other volume-based getters below follow the same pattern.
                    return this.vol.strVolume;
                }
                catch (System.Exception)
                {
                    return string.Empty;
                }
                catch  //exception
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the storage system associated with the snap
        /// </summary>
        public string StorageSystem
        {
            get
            {
                try
                {
                    return this.vol.strFiler;
                }
                catch (System.Exception)
                {
                    return string.Empty;
                }
                catch  //exception
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// retturn the volume guid on the snapshot
        /// </summary>
        public string VolumeGuid
        {
            get
            {
                try
                {
                    return this.vol.strVolumeGuid;
                }
                catch (System.Exception)
                {
                    return string.Empty;
                }
                catch  //exception
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// returns the path of the lun path on the snap instance
        /// </summary>
        public string LunPath
        {
            get
            {
                try
                {
                    return this.vol.strLUNPath;
                }
                catch (System.Exception)
                {
                    return string.Empty;
                }
                catch  //exception
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// returns the mount point on the snap instance
        /// </summary>
        public string MountPoint
        {
            get
            {
                try
                {
                    return this.vol.strMountPoint;
                }
                catch (System.Exception)
                {
                    return string.Empty;
                }
                catch  //exception
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Indictes whether the instance is shared or not
        /// </summary>
        public bool IsShared
        {
            get
            {
                try
                {
                    // A null volume yields false here rather than an exception.
                    return this.vol.bShared;
                }
                catch (System.Exception)
                {
                    return false;
                }
                catch  //exception
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gives 0 when snap name, volume and storage system match ignoring case and -1 otherwise,
        /// so it reports only equality and no ordering. obj must be an SmSnap; null or another type
        /// leaves incomingSnap null and the comparison throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            SmSnap incomingSnap = obj as SmSnap;
            if (null == this.vol)
            {
                return -1;
            }

            if (this.Snap.ToLower() == incomingSnap.Snap.ToLower() && this.Volume.ToLower() == incomingSnap.Volume.ToLower() && this.StorageSystem.ToLower() == incomingSnap.StorageSystem.ToLower())
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// XORs the string hashes of the same three values that equality compares, counting a null
        /// value as 0.
        /// </summary>
        public override int GetHashCode()
        {
            int snapkey = this.Snap == null ? 0 : this.Snap.GetHashCode();
            int volkey = this.Volume == null ? 0 : this.Volume.GetHashCode();
            int fileKey = this.StorageSystem == null ? 0 : this.StorageSystem.GetHashCode();
            return snapkey ^ volkey ^ fileKey;
        }

        public override bool Equals(object comparableObject)
        {
            if (Object.ReferenceEquals(comparableObject, null))
                return false;

            if (Object.ReferenceEquals(this, comparableObject))
                return true;

            // Requires the exact runtime type, so an instance of a subclass never equals a plain
            // SmSnap.
            if (this.GetType() != comparableObject.GetType())
                return false;

            // Both operands are typed SmSnap, so this calls the overloaded == below and not a
            // reference comparison.
            return this == (SmSnap)comparableObject;
        }

        /// <summary>
        /// Any exception, such as a null operand or a null snap name, is caught and gives false, so
        /// even null == null is false for this type.
        /// </summary>
        public static bool operator ==(SmSnap snap1, SmSnap snap2)
        {
            try
            {
                if (snap1.Snap.ToLower() == snap2.Snap.ToLower() &&
                    snap1.Volume.ToLower() == snap2.Volume.ToLower() &&
                    snap1.StorageSystem.ToLower() == snap2.StorageSystem.ToLower())
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            catch  //exception
            {
                return false;
            }
        }
        /// <summary>
        /// Uses the same test as == and returns true on any exception, so it is always the exact
        /// negation of ==.
        /// </summary>
        public static bool operator !=(SmSnap snap1, SmSnap snap2)
        {
            try
            {
                if (snap1.Snap.ToLower() == snap2.Snap.ToLower() &&
                    snap1.Volume.ToLower() == snap2.Volume.ToLower() &&
                    snap1.StorageSystem.ToLower() == snap2.StorageSystem.ToLower())
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception)
            {
                return true;
            }
            catch //exception
            {
                return true;
            }
        }


        public string GetDescription()
        {
            string desc = "";
            // One line per snap: the name, a space, then the volume's own description; a null vol
            // throws here since nothing is caught.
            desc = strSnap + " " + vol.GetDescription() + System.Environment.NewLine;

            return desc;
        }

        #endregion
    }
    /// <summary>
    /// A list of snaps that rejects a snap already present, judged by the SmSnap == operator.
    /// </summary>
    public class SmSnapList
    {
        /// <summary>
        /// Gets and sets the list of snaps
        /// </summary>
        public List<SmSnap> snaps = new List<SmSnap>();

        public SmSnapList()
        {
        }

        #region public methods
        /// <summary>
        /// Adds a given snap to the existing list if the snapis not present
        /// </summary>
        /// <param name="snap">A new snap</param>
        public void AddSnap(SmSnap snap)
        {
            // Linear scan with the SmSnap ==, so a snap differing only in letter case counts as
            // present and the copy added first is kept.
            foreach (SmSnap s in this.snaps)
            {
                if (s == snap)
                {
                    return;
                }
            }
            this.snaps.Add(snap);
        }



        /// <summary>
        /// Adds a given snap list applicable to a dataset to the existing list if the snap is not present
        /// </summary>
        /// <param name="snap">A new snap</param>
        public void AddSnaps(SmSnapList lstSnaps)
        {
            // A null or empty source list leaves this list unchanged.
            if (null == lstSnaps || lstSnaps.snaps.Count <= 0)
            {
                return;
            }
            bool snapFound;

            foreach (SmSnap snap in lstSnaps.snaps)
            {
                // Reset for each incoming snap so one match does not block the snaps after it.
                snapFound = false;
                foreach (SmSnap s in this.snaps)
                {
                    if (s == snap)
                    {
                        snapFound = true;
                        break;
                    }
                }
                if (!snapFound)
                {
                    // Newly added snaps are searched for the later incoming ones, so repeats
                    // inside lstSnaps are dropped too: adding [A, a, B] to [B] gives [B, A].
                    this.snaps.Add(snap);
                }
            }
        }

        /// <summary>
        /// Dumps the descriptoin of the snaps available
        /// </summary>
        /// <returns>The description of the object</returns>
        public string GetDescription()
        {
            // An empty list gives an empty string; otherwise the per-snap lines are joined, each
            // already ending in a newline.
            string desc = "";

            foreach (SmSnap s in this.snaps)
            {
                desc += s.GetDescription();
            }
            return desc;
        }
        #endregion
    }
}
