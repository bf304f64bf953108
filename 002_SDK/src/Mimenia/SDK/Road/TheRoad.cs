/*
 * Indexes the road's child transforms by their child position and destroys points on request,
 * recording each deleted key. The key list is saved under "road", and on load it is replayed
 * through Delete so the same points vanish again. Unlike Path, every deletion here is final and
 * cannot be cancelled.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mimenia.SDK.Road
{
    /// <summary>
    /// The car road: its child objects are the points, in the order cars drive them. Its deletions
    /// are kept with the player's save.
    /// </summary>
    public class TheRoad : MonoBehaviour
    {
        static TheRoad instance;

        readonly Dictionary<int, RoadPoint> points = new Dictionary<int, RoadPoint>();
        readonly JsonArray deleted = new JsonArray();

        public static TheRoad Instance { get { return instance; } }
        public Dictionary<int, RoadPoint> Points { get { return points; } }

        void Awake()
        {
            instance = this;
            for (int i = 0; i < transform.childCount; i++)
                points[i] = new RoadPoint(transform.GetChild(i));
            PlayerData.SerializationSubscribe<JsonArray>("road", p => deleted, Load);
        }

        void Load(Player _player, JsonArray _keys)
        {
            if (_keys != null)
                Delete(points.Where(p => _keys.Contains((long)p.Key)).Select(p => p.Value).ToList());
        }

        public void Delete(List<RoadPoint> points)
        {
            // Matches are copied with ToArray before removal, since the dictionary cannot change
            // while it is enumerated; listed points missing from the dictionary are skipped.
            foreach (KeyValuePair<int, RoadPoint> pair in this.points.Where(p => points.Contains(p.Value)).ToArray())
            {
                this.points.Remove(pair.Key);
                Destroy(pair.Value.Transform.gameObject);
                deleted.Add(pair.Key);
            }
        }
    }
}
