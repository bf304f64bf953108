using UnityEngine;

public class CitizenSpawner : MonoBehaviour
{
    public static CitizenSpawner Instance;
    public bool IsEnabled;

    void Awake()
    {
        Instance = this;
    }
}
