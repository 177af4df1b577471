using System;

namespace integradbaccess.Core {
    /// <summary>
    /// An entity with an assigned id.
    /// </summary>
    /// <typeparam name="IdT">The type for the id of this entity.</typeparam>
    [Serializable]
    public abstract class DomainObject<IdT> {
        /// <summary>Default to using hash-code id equality.</summary>
        public abstract override Int32 GetHashCode();

        /// <summary>
        /// Identifier mapped by NHibernate. The setter is protected so only subclasses and the
        /// mapper assign it; virtual so proxies can intercept.
        /// </summary>
        public virtual IdT ID {
            get { return id; }
            protected set { id = value; }
        }

        /// <summary>
        /// Starts as default(IdT), e.g. 0 for int, until set by a constructor or the mapper.
        /// </summary>
        protected IdT id = default(IdT);

        protected DomainObject() {}
    }
}
