/*
 * Keeps a map from program id to exam date, which a thread started by the constructor creates.
 * GetExamDate returns null until then and for any unknown id.
 */
using System;
using System.Collections.Generic;

namespace JalnoRen.UI
{
    /// <summary>
    /// 数据同步
    /// </summary>
    public class ClientDataSync
    {
        public ClientDataSync()
        {
            System.Threading.ThreadStart th = new System.Threading.ThreadStart(InitAndSync);
            System.Threading.Thread t = new System.Threading.Thread(th);
            t.Start();
        }

        public DateTime? GetExamDate(Guid ProgramUID)
        {
            // Reads the volatile field once, so the null check and the lookup both see the same
            // dictionary.
            Dictionary<Guid, DateTime> dates = dicExamDates;
            if (dates == null || !dates.ContainsKey(ProgramUID))
            {
                return null;
            }
            return dates[ProgramUID];
        }
        #region 方法
        private volatile Dictionary<Guid, DateTime> dicExamDates;
        private void InitAndSync()
        {
            Init();

        }

        private void Init()
        {
            dicExamDates = new Dictionary<Guid, DateTime>();
        }

        #endregion
    }
}
