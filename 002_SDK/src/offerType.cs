/*
 * Serializable offer settings filled from JSON. upDate applies defaults for each missing key, and
 * sku resolves the offer name to a bank bundle tag.
 */
using System;
using UnityEngine;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Items;

[Serializable]
public class offerType
{
	
	public string name;
	public int    LevelStart;
	public float  minPayed;
	public string offerText;
	public bool   net;
    public int    offerTime = 3600;

    public offerType()
    { }

	public offerType(JsonObject data) {
		upDate(data);
	}

	public void upDate (JsonObject data)
	{
		name = JSONHelper.Get<string>(data, "name");

        if (data.ContainsKey("level")) {
			LevelStart = JSONHelper.Get (data, "level", 0);
		} else {
			// A missing "level" key defaults to level 7.
			LevelStart = 7;	
		}

		if (data.ContainsKey("payed")) {
			minPayed = JSONHelper.Get (data, "payed", 0f);
		} else {
			minPayed = 0f;
		}	

		if (data.ContainsKey("text")) {
			offerText = JSONHelper.Get<string> (data, "text");
		} else {
			// The default text contains a carriage return between the two words.
			offerText = "Super\rOff";
		}
        if (data.ContainsKey("time"))
        {
            offerTime = JSONHelper.Get(data, "time", 0);
        } else
        {
            offerTime = 3600;
        }

        // Set to true on every update, whatever the JSON contains.
        net = true;
	}
	
	public string sku {
		get {
			var bund = BankBundles.getByTag (name);
			if (bund != null) {
				return bund.tag;
			} else {
			    // Returns the literal string "null", not a null reference, when no bundle has this
			    // name as its tag.
			    return "null";
            }    
        }
	}
}
