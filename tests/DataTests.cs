/*
 * Checks the loaded game data: item rules (tags, description prefixes, recipes, prices and craft
 * flags), the task and unit databases, the formula evaluator, and that ids in the data resolve to
 * the shared database objects. The constructor runs World.New before each test. The last test
 * points GameData.Folder at a temporary copy so it can break the data, then puts the real folder
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mimenia.SDK;
using Mimenia.SDK.Data;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;
using UnityEngine;
using Xunit;

public class DataTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for every test, so World.New runs before each one.
    /// </summary>
    public DataTests()
    {
        World.New();
    }

    /// <summary>
    /// A null entry stays null through the cast; an entry of another type throws
    /// InvalidCastException.
    /// </summary>
    static ItemData Item(int _id)
    {
        return (ItemData)ItemDatabase.instance[_id];
    }

    [Fact]
    public void ItemRules()
    {
        ItemData wood = Item(10), plank = Item(11), saw = Item(20);
        Assert.True(plank.GotTag("wood"));
        Assert.False(plank.GotTag("metal"));
        Assert.False(plank.GotTag("stone"));

        // Own prefix, else the category default, else the name.
        Assert.Equal(new[] { "Natural", "Sawn", "Saw" }, new[] { wood.descriptionPrefix, plank.descriptionPrefix, saw.descriptionPrefix });
        // Set prefixes take over: the plank now gives Natural although it gave Sawn before, and
        // the wood gives Fresh instead of Natural.
        plank.descriptionPrefix = "Natural";
        wood.descriptionPrefix = "Fresh";
        Assert.Equal(new[] { "Fresh", "Natural" }, new[] { wood.descriptionPrefix, plank.descriptionPrefix });

        // The recipe from the data, and the default one made once for an item without.
        Assert.Same(plank, plank.GetRecipe().Item.Data);
        // The plank's recipe from the data makes 2 and needs level 2.
        Assert.Equal(new[] { 2, 2 }, new[] { plank.Recipe.Item.Count, plank.Recipe.Level });
        // Wood has no recipe in the data, so Recipe builds the default: the item itself (id 10),
        // count 1, level 200. Assert.Same then shows that GetRecipe hands back that same object,
        // not a new one.
        ItemCraftData made = wood.Recipe;
        Assert.Equal(new[] { 10, 1, 200 }, new[] { made.Item.id, made.Item.Count, made.Level });
        Assert.Same(made, wood.GetRecipe());

        // Hard prices are 1 for the wood and 2 for the saw.
        Assert.Equal(new[] { 1, 2 }, new[] { wood.hardPrice, saw.hardPrice });
        // The wood is craftable and usable in crafting; the saw is craftable but not usable.
        Assert.Equal(new[] { true, true, true, false }, new[] { wood.craftable, wood.craftUsable, saw.craftable, saw.craftUsable });
        // Removing the Tool category settings turns off the saw's craftable flag, so the flag
        // comes from them. Its prefix, already its name, stays Saw.
        ItemDatabase.instance.categorySettings.RemoveAll(s => s.category == ItemCategory.Tool);
        Assert.False(saw.craftable);
        Assert.Equal("Saw", saw.descriptionPrefix);

        // With the fresh world's player, the wood can be produced and the saw cannot.
        Assert.True(wood.CanBeProduced(Player.Current));
        Assert.False(saw.CanBeProduced(Player.Current));
    }

    [Fact]
    public void TaskAndUnitDatabases()
    {
        TaskDatabase tasks = TaskDatabase.instance;
        Assert.Equal(new[] { "WoodOrder" }, tasks.GetByCategory(QuestType.ORDER).Select(t => t.name));
        // Asking for two types adds the FinishCarQuest task after the ORDER one.
        Assert.Equal(new[] { "WoodOrder", "SawDelivery" }, tasks.GetByCategory(QuestType.ORDER, QuestType.FinishCarQuest).Select(t => t.name));
        // Both tasks listed produce the plank (item 11).
        Assert.Equal(new[] { "PlankCaravan", "SawDelivery" }, tasks.GetProducers(Item(11)).Select(t => t.name));
        // GetCategory takes a numeric category, here that of the task at [2], and gives its name.
        Assert.Equal("FinishCamelcadeTask", tasks.GetCategory((byte)tasks[2].Category));
        // Unknown ids give null in both databases instead of throwing.
        Assert.Null(tasks[99]);
        Assert.Null(UnitDatabase.instance[99]);

        // The scene's example prints its unit's name when it starts.
        Assert.Contains("Citizen" + Environment.NewLine, World.Output(World.New));
    }

    /// <summary>
    /// With R and L at 1, the first case gives 1^1.3 = 1, R*3 + 1 = 4, 25*4 = 100, and 50 + 100 =
    /// 150. The second shows that ^ groups from the right: 2^(3^2) = 2^9 = 512, where left grouping
    /// would give 64. The third shows that a leading minus binds looser than ^: -(2^2) = -4 and -(1
    /// - 4) = 3, so -1.
    /// </summary>
    [Theory]
    [InlineData("50 + 25*(R*3+L^1.3)", 150f)]
    [InlineData("2^3^2", 512f)]
    [InlineData("-2^2 + -(1 - 4)", -1f)]
    public void ExpressionEvaluates(string _formula, float _value)
    {
        // Both names the formulas use are set to 1.
        Dictionary<string, float> arguments = new Dictionary<string, float> { { "R", 1 }, { "L", 1 } };
        // The result is compared to 4 decimal places.
        Assert.Equal(_value, new Expression(_formula).Evaluate(arguments), 4);
    }

    [Theory]
    [InlineData("(1 + 2")]
    public void ExpressionSyntaxErrors(string _formula)
    {
        // The missing ')' must raise FormatException. The lambda wraps both the constructor and
        // Evaluate, so either one may throw it.
        Assert.Throws<FormatException>(() => new Expression(_formula).Evaluate(new Dictionary<string, float>()));
    }

    [Fact]
    public void ExpressionUnknownName()
    {
        // A name absent from the arguments, here x, raises KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => new Expression("L + x").Evaluate(new Dictionary<string, float> { { "L", 1 } }));
    }

    [Fact]
    public void EntryReferencesResolve()
    {
        // References in the data resolve to the database's own objects: the second reward item of
        // task 3 is the plank instance itself.
        Assert.Same(Item(11), TaskDatabase.instance[3].RewardList.GetItems()[1]);
        Assert.Same(ItemDatabase.instance.basicCurrency, TaskDatabase.instance.Settings[0].CurrencyRewards[0].Type);
        Assert.Same(QuestDatabase.Instance[1], QuestDatabase.Instance[2].RequiredQuests[0]);
        // A negative id gives null.
        Assert.Null(QuestDatabase.Instance[-1]);

        // The real folder is kept so the finally block can restore it; the test works on a copy in
        // a new temporary folder.
        string folder = GameData.Folder;
        GameData.Folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            // Only the files at the top of the folder are copied, since GetFiles does not go into
            // subfolders.
            foreach (string file in Directory.GetFiles(folder))
                File.Copy(file, Path.Combine(GameData.Folder, Path.GetFileName(file)));
            string tasks = Path.Combine(GameData.Folder, "tasks.json");
            // Every "[11]" in tasks.json becomes "[99]", so a reference now points to an id that
            // is not there, and DataManager.Load throws KeyNotFoundException.
            File.WriteAllText(tasks, File.ReadAllText(tasks).Replace("[11]", "[99]"));
            Assert.Throws<KeyNotFoundException>(() => DataManager.Load());
        }
        finally
        {
            // This deletes the copy and restores GameData.Folder even when an assertion fails, so
            // later tests load the real data.
            Directory.Delete(GameData.Folder, true);
            GameData.Folder = folder;
        }
    }
}
