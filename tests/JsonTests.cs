/*
 * Checks the SDK's JSON save format through its tests. A JsonObject written with ToJson and read
 * back with FromJson keeps ints, longs, floats, bools, escaped text, nested containers and enums.
 * FromJson gives null for text of the wrong shape, for cut-off text and for null. Typed Get falls
 * back to a default when the key, the object or the stored type does not match, the ref overload
 * then leaves its variable alone, and GetForced gives an empty container where Get would give
 * null.
 */
using Mimenia.SDK;
using Xunit;

public class JsonTests
{
    enum Kind { Zero, One, Two }

    [Fact]
    public void SaveGoesToTextAndBack()
    {
        var save = new JsonObject();
        save.Set("lvl", 7);
        // Larger than an int, so the round trip must keep the full long.
        save.Set("time", 1700000000123L);
        save.Set("rate", 0.25f);
        save.Set("done", true);
        // The quote and the newline have to be escaped in the text, and the Cyrillic letters kept.
        save.Set("name", "Город \"1\"\n");
        save.Set("list", new JsonArray { 1, new JsonObject { { "id", 2 } } });
        save.Set("kind", Kind.Two);

        var back = JsonObject.FromJson(save.ToJson());

        Assert.Equal(7, back.Get<int>("lvl"));
        Assert.Equal(1700000000123L, back.Get<long>("time"));
        Assert.Equal(0.25f, back.Get<float>("rate"));
        Assert.True(back.Get<bool>("done"));
        Assert.Equal("Город \"1\"\n", back.Get<string>("name"));
        Assert.Equal(Kind.Two, back.Get<Kind>("kind"));
        var list = back.Get<JsonArray>("list");
        Assert.Equal(2, ((JsonObject)list[1]).Get<int>("id"));

        string pretty = back.ToString();
        // ToString gives an indented form, two spaces per level, that parses back to the same
        // compact text.
        Assert.Contains("\n  \"lvl\": 7,", pretty);
        Assert.Equal(save.ToJson(), JsonObject.FromJson(pretty).ToJson());
    }

    [Fact]
    public void FromJsonGivesNullForOtherText()
    {
        Assert.Null(JsonObject.FromJson("[1, 2]"));
        Assert.Null(JsonArray.FromJson("{\"a\": 1}"));
        Assert.Null(JsonObject.FromJson("{\"a\": "));
        Assert.Null(JsonObject.FromJson(null));
        Assert.Equal(2, JsonArray.FromJson("[1, 2]").Count);
    }

    [Fact]
    public void GetFallsBackToTheDefault()
    {
        var obj = JsonObject.FromJson("{\"s\": \"abc\", \"n\": null, \"a\": [1]}");
        Assert.Equal(5, JSONHelper.Get<int>(null, "s", 5));
        Assert.Equal(5, obj.Get("missing", 5));
        // "s" holds a string, so reading it as int falls back to 5.
        Assert.Equal(5, obj.Get("s", 5));
        Assert.Equal(5, obj.Get("n", 5));
        // "a" is an array, so asking for an object gives null rather than a cast.
        Assert.Null(obj.Get<JsonObject>("a"));
        Assert.Equal(5L, obj["missing", 5L]);
    }

    [Fact]
    public void GetByRefChangesOnlyWhatIsThere()
    {
        var obj = JsonObject.FromJson("{\"x\": 2}");
        int x = 1, y = 1;
        obj.Get("x", ref x);
        obj.Get("y", ref y);
        // A null object leaves y at 1 as well.
        JSONHelper.Get(null, "x", ref y);
        Assert.Equal(2, x);
        Assert.Equal(1, y);
    }

    [Fact]
    public void GetForcedNeverGivesNull()
    {
        var obj = JsonObject.FromJson("{\"a\": [1], \"n\": null, \"s\": 1}");
        Assert.Same(obj["a"], obj.GetForced<JsonArray>("a"));
        Assert.Empty(obj.GetForced<JsonArray>("missing"));
        Assert.Empty(obj.GetForced<JsonArray>("n"));
        // A number under "s" is not an array, so it also gives a fresh empty one.
        Assert.Empty(obj.GetForced<JsonArray>("s"));
        Assert.Empty(JSONHelper.GetForced<JsonObject>(null, "a"));
    }
}
