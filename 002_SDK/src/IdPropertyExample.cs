/*
 * Prints the name of the unit whose id is set in the inspector when the object starts.
 */
using UnityEngine;
public class IdPropertyExample : MonoBehaviour
{
    [Id(typeof(UnitDatabase))]
    public int id;

    void Start()
    {
        print(DataManager.units[id].name);
    }
}
