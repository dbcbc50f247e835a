/*
 * Base for settings classes persisted as XML. A subclass names its file and folder, by default
 * AppInfo's ConfigName and DataPath. SaveSettings serializes the object over that file.
 * LoadSettings deserializes a fresh instance and hands it to SetValues, so the caller's object
 * keeps its identity and only its values change.
 */
using System.IO;
using System.Xml.Serialization;

namespace BELLERO
{
    public abstract class BaseSettings
    {
        #region abstract
        /// <summary>
        /// Must copy every persisted value from x into this object; LoadSettings passes the freshly
        /// deserialized instance.
        /// </summary>
        public abstract void SetValues(BaseSettings x);
        #endregion

        #region virtual

        public virtual string _Filename { get { return AppInfo.ConfigName; } }
        public virtual string _Folder { get { return AppInfo.DataPath; } }

        #endregion

        #region path
        public string _Path { get { return PathUtil.Append(_Folder, _Filename); } }
        #endregion
        #region static
        /// <summary>
        /// The serializer is built for the static type T, so pass the concrete settings type. The
        /// file is overwritten, and its folder must already exist or StreamWriter throws.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes")]
        public static void SaveSettings<T>(T setting) where T : BaseSettings
        {
            StreamWriter stream = null;
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                stream = new StreamWriter(setting._Path, false);
                serializer.Serialize(stream, setting);
            }
            finally
            {
                if (stream != null) { stream.Close(); }

            }
        }

        #region [static] LoadSettings
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes")]
        public static bool LoadSettings<T>(T setting) where T : BaseSettings
        {
            XmlSerializer serializer = null;
            FileStream stream = null;
            bool result = false;
            try
            {
                serializer = new XmlSerializer(typeof(T));


                FileInfo fi = new FileInfo(setting._Path);
                // A missing file returns false and leaves setting unchanged; a malformed file
                // throws after the finally block has closed the stream.
                if (fi.Exists)
                {
                    stream = fi.OpenRead();
                    object o = serializer.Deserialize(stream);
                    var src = (T)o;
                    setting.SetValues(src);
                    result = true;
                }
            }
            finally
            {
                if (stream != null) { stream.Close(); }
            }
            return result;
        }
        #endregion

        #endregion
    }
}
