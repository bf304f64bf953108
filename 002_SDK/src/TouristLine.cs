/*
 * A MonoBehaviour holding serialized references to a tourist's name and status texts, avatar
 * image, and two task icons, each paired with its own status image.
 */
using UnityEngine;

using UnityEngine.UI;
using Mimenia.SDK.Tools;

public class TouristLine : MonoBehaviour {
[SerializeField] private Text touristName;
[SerializeField] private Text touristStatus;
[SerializeField] private Image touristAvatar;
[SerializeField] private Image touristTaskFirst;
[SerializeField] private Image touristTaskFirstStatus;
[SerializeField] private Image touristTaskSecond;
[SerializeField] private Image touristTaskSecondStatus;

	public void Init() {
	}

}
