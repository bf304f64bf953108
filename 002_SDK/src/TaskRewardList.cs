using System.Collections.Generic;

public class TaskRewardList
{
    public List<ItemData> GetItems() { throw null; }
}
