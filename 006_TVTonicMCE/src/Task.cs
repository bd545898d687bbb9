using System;

namespace TVTonicMCE
{
    /// <summary>
    /// Wrapper over a cache object's download task, bound by its TaskId.
    /// </summary>
    public class Task : ManagedObject<JaltaVex.ITask>
    {
        public Task()
            : base(0)
        {
        }
    }
}
