/*
 * Holds the cache settings for one game context property and builds the file path where that
 * property's serialized model is stored. Init must run before GetCachePathWithSDV, because the
 * path is prefixed with the persistent data path captured there. The CacheDataType value, set in
 * the inspector or through the property, decides whether the path gets a version prefix and which
 * of the four type checks returns true.
 */
using UnityEngine;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Serializable enum. Members are stored by position, so adding members in the middle or
    /// reordering them changes stored values.
    /// </summary>
    [System.Serializable]
    public enum CacheDataType
    {
        SDV,
        System,
        User,
        None
    }

    [AddComponentMenu("")]
    public class GameContextCacheComponent : MonoBehaviour
    {
        [SerializeField]
        private CacheDataType _cacheDataType;

        [SerializeField]
        private bool _optional;

        private string _persistentDataPath;

        public CacheDataType CacheDataType
        {
            get { return _cacheDataType; }
            set { _cacheDataType = value; }
        }

        public ISerializableByteArray ModelMessage { get; set; }

        public string PropertyName { get; set; }

        public bool Optional
        {
            get { return _optional; }
            set { _optional = value; }
        }

        public void Init(string propertyName)
        {
            this.PropertyName = propertyName;
            _persistentDataPath = Application.persistentDataPath;
        }

        public string GetCachePathWithSDV(string SDV)
        {
            string SDVStringWithUnderscore = string.Empty;

            // Only SDV components given a non-empty version get a prefix. For example, version
            // "12" and property "Quests" give "<persistentDataPath>/sdv12_Quests.pb". A User
            // component gives "<persistentDataPath>/Quests.pb" whatever version is passed.
            if (CacheDataType == CacheDataType.SDV && SDV != null && SDV.Length > 0)
            {
                SDVStringWithUnderscore = "sdv" + SDV + "_";
            }

            return _persistentDataPath + "/" + SDVStringWithUnderscore + PropertyName + ".pb";
        }

        public bool IsVersionedSystemData()
        {
            return (CacheDataType == CacheDataType.SDV);
        }

        public bool IsSystemData()
        {
            return (CacheDataType == CacheDataType.System);
        }

        public bool IsUserData()
        {
            return (CacheDataType == CacheDataType.User);
        }

        public bool ShouldNotCache()
        {
            return (CacheDataType == CacheDataType.None);
        }
    }
}
