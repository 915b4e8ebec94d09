/*
 * Data holders for the solution model: a generic referring/referred pair with a settable hash, a
 * project variant that also carries the referred GUID, and a parent/child ID pair for nested
 * projects.
 */
using System;

namespace vsslndepvis
{
    class Reference<T>
    {
        private T _referring;
        public T Referring
        {
            get { return _referring; }
            set { _referring = value; }
        }

        private T _referred;
        public T Referred
        {
            get { return _referred; }
            set { _referred = value; }
        }

        private int _hash;
        public int Hash
        {
            get { return _hash; }
            set { _hash = value; }
        }

        /// <summary>
        /// The hash is whatever was stored in Hash, 0 until set, and is not derived from Referring
        /// or Referred.
        /// </summary>
        public override int GetHashCode()
        {
            return Hash;
        }
    }

    class ProjectInfoReference : Reference<ProjectInfo>
    {
        private String _referredGuid;
        public String ReferredGuid
        {
            get { return _referredGuid; }
            set { _referredGuid = value; }
        }
    }

    class NestedProjectInfo
    {
        private string _parentId;
        public string ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        private string _childId;
        public string ChildId
        {
            get { return _childId; }
            set { _childId = value; }
        }

    }
}
