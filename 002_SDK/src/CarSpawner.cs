using UnityEngine;

public class CarSpawner : MonoBehaviour
{
    public static CarSpawner Instance;
    public bool IsEnabled;

    void Awake()
    {
        Instance = this;
    }
}
