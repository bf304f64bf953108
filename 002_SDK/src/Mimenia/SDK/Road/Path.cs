/*
 * Indexes the path's child transforms by their child position and hides or destroys them on
 * request. A non-final deletion moves points into a pending set that CancelChanges restores. A
 * final one destroys the object and records its key, which the player save stores under "path" and
 * Load replays through Delete. Keys are child indices, so saved keys match only while the child
 * order stays the same.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mimenia.SDK.Road
{
    /// <summary>
    /// The pedestrian paths: its child objects are the points. A deletion that is not final stays
    /// pending, its points hidden, until CancelChanges puts them back. A final one is kept with the
    /// player's save.
    /// </summary>
    public class Path : MonoBehaviour
    {
        static Path instance;

        readonly Dictionary<int, RoadPoint> points = new Dictionary<int, RoadPoint>();
        /// <summary>
        /// Points hidden by a non-final Delete, by key, until CancelChanges returns them.
        /// </summary>
        readonly Dictionary<int, RoadPoint> pending = new Dictionary<int, RoadPoint>();
        /// <summary>
        /// Keys of finally deleted points; the save writes this array.
        /// </summary>
        readonly JsonArray deleted = new JsonArray();

        public static Path Instance { get { return instance; } }
        public Dictionary<int, RoadPoint> Points { get { return points; } }

        void Awake()
        {
            instance = this;
            for (int i = 0; i < transform.childCount; i++)
                points[i] = new RoadPoint(transform.GetChild(i));
            // Saving hands over the deleted array; loading passes the stored keys to Load.
            PlayerData.SerializationSubscribe<JsonArray>("path", p => deleted, Load);
        }

        void Load(Player _player, JsonArray _keys)
        {
            // Stored keys compare as long, so each int key is cast before Contains.
            if (_keys != null)
                Delete(points.Where(p => _keys.Contains((long)p.Key)).Select(p => p.Value).ToList(), true);
        }

        public void Delete(List<RoadPoint> points, bool _final)
        {
            // ToArray copies the matches first because the loop removes from the dictionary it
            // reads; the parameter shadows the field, hence this.points.
            foreach (KeyValuePair<int, RoadPoint> pair in this.points.Where(p => points.Contains(p.Value)).ToArray())
            {
                this.points.Remove(pair.Key);
                pair.Value.Transform.gameObject.SetActive(false);
                if (_final)
                {
                    Destroy(pair.Value.Transform.gameObject);
                    deleted.Add(pair.Key);
                }
                else
                    pending[pair.Key] = pair.Value;
            }
        }

        public void CancelChanges()
        {
            foreach (KeyValuePair<int, RoadPoint> pair in pending)
            {
                points[pair.Key] = pair.Value;
                pair.Value.Transform.gameObject.SetActive(true);
            }
            pending.Clear();
        }
    }
}
