/*
 * A lazily created singleton whose field initialisers read every table when it is constructed.
 * Load fetches the TextAsset Database/name from Resources and deserialises its JSON as a list of
 * records.
 */
using System.Collections.Generic;
using AutoGenerator;
using Newtonsoft.Json;
using UnityEngine;

namespace DatabaseExporter
{
    /// <summary>
    /// The exported database, read once from the JSON files under Resources/Database.
    /// </summary>
    public class DataBaseManager
    {
        private static DataBaseManager _inst;
        public static DataBaseManager Instance
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new DataBaseManager();
                }
                return _inst;
            }
        }

        /// <summary>
        /// All four tables are read on the first Instance access, in field order; nothing reloads
        /// them later.
        /// </summary>
        public List<WeaponData> WeaponDataRecords = Load<WeaponData>("WeaponData");
        public List<AchieveData> AchieveDataRecords = Load<AchieveData>("AchieveData");
        public List<SceneCfgData> SceneCfgDataRecords = Load<SceneCfgData>("SceneCfgData");
        public List<TutorialData> TutorialDataRecords = Load<TutorialData>("TutorialData");

        private static List<T> Load<T>(string name)
        {
            TextAsset asset = Resources.Load<TextAsset>("Database/" + name);
            // A missing asset gives null from Resources.Load, so reading its text throws here and
            // the singleton is never created.
            return JsonConvert.DeserializeObject<List<T>>(asset.text);
        }
    }
}
