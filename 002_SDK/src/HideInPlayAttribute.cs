using UnityEngine;

public class HideInPlayAttribute : PropertyAttribute
{
}
