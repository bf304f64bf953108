using System.Collections.Generic;
using UnityEngine;

public class AreaManager : MonoBehaviour
{
    public static AreaManager instance;
    public List<Area> AreasUnlocked;
    public int UnlockedByDefaultCount;
}
