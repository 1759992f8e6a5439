namespace JalnoRen.Db
{
    /// <summary>
    /// 题型
    /// </summary>
    public enum QstnTypes
    {
        SingleChoices,
        ShortAnswer,
        MultipleChoices,
        Judgements,
        Completion
    }

    /// <summary>
    /// Display names of the question types.
    /// </summary>
    public static class __QstnTypes
    {
        public static string ToStr(QstnTypes type)
        {
            switch (type)
            {
                case QstnTypes.SingleChoices:
                    return "单选题";
                case QstnTypes.ShortAnswer:
                    return "简答题";
                case QstnTypes.MultipleChoices:
                    return "多选题";
                case QstnTypes.Judgements:
                    return "判断题";
                default:
                    return "填空题";
            }
        }
    }
}
