/*
 * Measures wall-clock time since construction or the last Reset. Elapsed subtracts the stored
 * DateTime.Now start from the current time, giving text such as "Elapsed Time 00:00:01.5000000".
 */
using System;

#pragma warning disable 1591

namespace DALROTIX
{
    public class DALROTIXTimer : ICCRBaseObject
    {
        public DALROTIXTimer()
        {
            Reset();
        }
        private DateTime startTime;
        public virtual string ClassName()
        {
            return "DALROTIXTimer";
        }
        public string Elapsed()
        {
            string rtnStr;
            DateTime now = DateTime.Now;
            TimeSpan elapsedTime = now - startTime;
            rtnStr = "Elapsed Time " + elapsedTime.ToString();
            return rtnStr;
        }

        public void Reset()
        {
            startTime = DateTime.Now;
        }
    }
}
