/*
 * Database of task (order) entries together with tuning formulas for each category. Each
 * CategorySettings holds Expression formulas that size and price orders and their rewards, and
 * each formula declares its arguments and their descriptions through ExpressionArgument
 * attributes. CurrencyReward adds a price formula for each currency item. The indexer and lookup
 * methods cast every entry to TaskData, so the entry list must hold only that type. Categories are
 * QuestType enum values addressed by byte index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Object = UnityEngine.Object;

#region Class: TaskDatabase

/// <summary>
/// База данных задач
/// </summary>
public class TaskDatabase : Database
{
	/// <summary>
	/// Свойства товара при использовании в плавучей валюте.
	/// </summary>
    [Serializable]
    public class CurrencyReward
    {
        public ItemData Type;
        [ExpressionArgument("E", 10, "Опыт текущего товара")]
        [ExpressionArgument("l", 1f, "Уровень товара")]
        [ExpressionArgument("C", 1f, "Количество текущих товаров")]
        [ExpressionArgument("P", 10, "Цена текущего товара")]
        [ExpressionArgument("L", 1f, "Уровень игрока")]
        public Expression PriceFormula = new Expression("P * C");

        public Mimenia.SDK.Quests.QuestRewardVisibility Visibility = Mimenia.SDK.Quests.QuestRewardVisibility.Normal;

        public CurrencyReward() { }
        /// <summary>
        /// Replaces the default formula with the given expression text.
        /// </summary>
        public CurrencyReward(ItemData _item, string _expression)
        {
            Type = _item;
            PriceFormula = new Expression(_expression);
        }
    }

    [Serializable]
    public class CategorySettings
    {
        public Mimenia.SDK.Quests.QuestType Category;

		[ExpressionArgument("L", 1f, "Уровень игрока")]
		[ExpressionArgument("R", 1f, "Фиксированная для данного заказа случайная величина.")]
        public Expression TaskPrice = new Expression("50 + 25*(R*3+L^1.3)");

		[ExpressionArgument("L", 1f, "Уровень игрока")]
		[ExpressionArgument("R", 1f, "Фиксированная для данного заказа случайная величина.")]
        public Expression TaskSize = new Expression("3 + 0.5*(L^0.5)");

		[ExpressionArgument("R", 1f, "Фиксированная для данного заказа случайная величина.")]
		[ExpressionArgument("L", 1f, "Уровень игрока")]
        public Expression TaskPositionsMax = new Expression("4");

        [ExpressionArgument("P", 10, "Цена текущего товара")]
        [ExpressionArgument("L", 1, "Уровень игрока")]
        [ExpressionArgument("SF", 4, "Общее количество места в заказе")]
        [ExpressionArgument("R", 1, "Фиксированная для данного заказа случайная величина.")]
        [ExpressionArgument("S", 1, "Место, занимаемое данным товаром в заказе")]
        [ExpressionArgument("l", 1, "Уровень товара")]
        [ExpressionArgument("E", 10, "Опыт текущего товара")]
        [ExpressionArgument("PF", 100, "Ориентировачная стоимость всего заказа")]
        public Expression TaskItemCount = new Expression("PF * S / (SF * P)");

        [ExpressionArgument("E", 10, "Опыт текущего товара")]
        [ExpressionArgument("l", 1, "Уровень товара")]
        [ExpressionArgument("R", 1, "Фиксированная для данного заказа случайная величина.")]
        [ExpressionArgument("L", 1, "Уровень игрока")]
        [ExpressionArgument("P", 10, "Цена текущего товара")]
		[ExpressionArgument("S", 1, "Место, занимаемое данным товаром в заказе")]
        [Tooltip("Расчетная цена единицы товара. Нестандартные значения могут увеличить или уменьшить количество товаров в заказе в обход оптимизации цены.")]
        public Expression TaskPositionPrice = new Expression(string.Empty);

        [Tooltip("Общая формула для расчета веса товара при выборе случаного из списка. Её задание может вызывать подтормаживания.")]
		[ExpressionArgument("L", 1, "Уровень игрока")]
		[ExpressionArgument("C", 1, "Количество данного товара на складе")]
		[ExpressionArgument("l", 1, "Уровень товара")]
		[ExpressionArgument("W", 1, "Вес товара")]
        public Expression TaskWeightFormula = new Expression(string.Empty);

        /// <summary>
        /// Per-currency price formulas, each built from a currency item and an expression.
        /// </summary>
        public List<CurrencyReward> CurrencyRewards = new List<CurrencyReward>();

        
		[ExpressionArgument("P", 65, "Общая цена заказа.")]
        [ExpressionArgument("L", 1f, "Уровень игрока")]
        [ExpressionArgument("R", 1f, "Фиксированная для данного заказа случайная величина.")]
        [ExpressionArgument("PF", 75f, "Расчетная цена заказа.")]
        public Expression ItemDropProbability = new Expression("0.25 + R*0.25");

		[ExpressionArgument("R", 1f, "Фиксированная для данного заказа случайная величина.")]
		[ExpressionArgument("L", 1f, "Уровень игрока")]
        public Expression RewardSize = new Expression("2 + R * 2");

		[ExpressionArgument("R", 1f, "Фиксированная для данного заказа случайная величина.")]
		[ExpressionArgument("L", 1f, "Уровень игрока")]
        public Expression RewardPositionsMax = new Expression("1");

        [ExpressionArgument("E", 10, "Опыт текущего товара")]
        [ExpressionArgument("L", 1, "Уровень игрока")]
        [ExpressionArgument("S", 1, "Место, занимаемое данным товаром в заказе")]
        [ExpressionArgument("l", 1, "Уровень товара")]
		[ExpressionArgument("R", 1f, "Фиксированная для данного заказа случайная величина.")]
		[ExpressionArgument("PF", 100f, "Ориентировачная стоимость всего заказа")]
		[ExpressionArgument("P", 10, "Цена текущего товара")]
		[ExpressionArgument("SF", 4, "Общее количество места в заказе")]
        public Expression RewardItemCount = new Expression("1");

        [ExpressionArgument("R", 1, "Фиксированная для данного заказа случайная величина.")]
        [ExpressionArgument("E", 10, "Опыт текущего товара")]
        [ExpressionArgument("P", 10, "Цена текущего товара")]
        [ExpressionArgument("l", 1, "Уровень товара")]
        [ExpressionArgument("S", 1, "Место, занимаемое данным товаром в заказе")]
        [ExpressionArgument("L", 1, "Уровень игрока")]
        [Tooltip("Расчетная цена единицы товара. Нестандартные значения могут увеличить или уменьшить количество товаров в заказе в обход оптимизации цены.")]
        public Expression RewardPositionPrice = new Expression(string.Empty);

        [ExpressionArgument("W", 1, "Вес товара")]
        [Tooltip("Общая формула для расчета веса товара при выборе случаного из списка. Её задание может вызывать подтормаживания.")]
        [ExpressionArgument("L", 1, "Уровень игрока")]
		[ExpressionArgument("C", 1, "Количество данного товара на складе")]
        [ExpressionArgument("l", 1, "Уровень товара")]
        public Expression RewardWeightFormula = new Expression(string.Empty);
    }

    /// <summary>
    /// Category tuning blocks, looked up by their Category field.
    /// </summary>
    public List<CategorySettings> Settings = new List<CategorySettings>();

    /// <summary>
    /// Casts the base result, so a null entry stays null and an entry of another type throws
    /// InvalidCastException.
    /// </summary>
    public new TaskData this[int id] { get { return (TaskData)base[id]; } }

	/// <summary>
	/// Возвращает список заказов данной категории.
	/// </summary>
    public List<DatabaseEntry> GetByCategory(Mimenia.SDK.Quests.QuestType cat)
    {
        // The cast inside the predicate throws if any entry is not TaskData, even one in another
        // category.
        return entries.FindAll(e => ((TaskData)e).Category == cat);
    }

    public List<DatabaseEntry> GetByCategory(params Mimenia.SDK.Quests.QuestType[] cat)
    {
        // Matches an entry if its category is any of those given; an empty argument list returns
        // an empty list.
        return entries.FindAll(e => cat.Contains(((TaskData)e).Category));
    }

	/// <summary>
	/// Возвращает список заказов, в результате выполнения которых присутствует данный товар.
	/// </summary>
	public List<TaskData> GetProducers(ItemData _item)
	{
		var producers  = new List<TaskData>();

		foreach (var t in entries)
		{
            if (((TaskData)t).RewardList.GetItems().Contains(_item))
			{
                producers.Add(((TaskData)t));
			}
		}
		return producers;
	}

    /// <summary>
    /// Delegates to DataManager.tasks and does not cache it.
    /// </summary>
    public static TaskDatabase instance { get { return DataManager.tasks; } }

    public override string GetCategory(byte _index)
    {
        // Casts the byte to QuestType and returns its name; a byte with no matching member returns
        // its number as text.
        return ((Mimenia.SDK.Quests.QuestType)_index).ToString();
    }
}
#endregion
