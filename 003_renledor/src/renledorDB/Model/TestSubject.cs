namespace renledorDB.Model
{
    /// <summary>
    /// 考题：一个课件及其分数和要求
    /// </summary>
    public class TestSubject
    {
        /// <summary>
        /// 课件文件名（Coursewares目录下）
        /// </summary>
        public string SourceFile { get; set; }
        /// <summary>
        /// 分数
        /// </summary>
        public float Score { get; set; }
        /// <summary>
        /// 题目要求
        /// </summary>
        public string Request { get; set; }
        /// <summary>
        /// 考试中是否通过（null为未做）
        /// </summary>
        public bool? IsExamPassing { get; set; }
        /// <summary>
        /// 测验中是否通过（null为未做）
        /// </summary>
        public bool? IsTestPassing { get; set; }
        /// <summary>
        /// 练习中是否通过（null为未做）
        /// </summary>
        public bool? IsPracticePassing { get; set; }
    }
}
