using System;
namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Base of the stored objects. The identity is set by whoever stores the object.
    /// </summary>
    [Serializable()]
    public abstract class ObjectBase<T>
    {
        private Guid m_id;
        public Guid Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
    }
}
