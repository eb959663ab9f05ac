/*
 * Plain holders for operation data: an operation type with an id, a type name and a description; a
 * workflow input dictionary; and an activity carrying its own id, parent id, type, status and
 * child activities. Activities can be nested through Children, and ParentId gives the link back to
 * the parent.
 */
namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;

    public class SmOperationType
    {
        /// <summary>
        /// Unlike Type and Description, which start as empty strings, the id stays null until
        /// assigned.
        /// </summary>
        protected string m_id;
        protected string m_strType = string.Empty;
        protected string m_strDescription = string.Empty;

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
    };

    public class SmWorkflowInput
    {        
        /// <summary>
        /// Null until a caller creates the dictionary; keys are strings and values may be any
        /// object.
        /// </summary>
        public Dictionary<String, Object> input;
    };
    
    public class SmActivity : ISmActivity
    {
        /// <summary>
        /// Each field starts with a fresh object, so the properties do not return null unless a
        /// caller sets one to null.
        /// </summary>
        protected SmOperationId m_Id = new SmOperationId();
        protected SmOperationId m_ParentId = new SmOperationId();
        protected SmException m_Exception = new SmException();
        protected SmOperationType m_Type = new SmOperationType();
        protected SmStatusInfo m_Status = new SmStatusInfo();
        protected List<ISmActivity> m_Children = new List<ISmActivity>();

        public event NotifyEvent eventError;  
        
        public SmOperationId Id { get { return m_Id; } set { m_Id = value; } }
        public SmOperationId ParentId { get { return m_ParentId; } set { m_ParentId = value; } }

        public SmOperationType Type { get { return m_Type; } set { m_Type = value; } }

        public SmStatusInfo Status { get { return m_Status; } set { m_Status = value; } }
      
        public List<ISmActivity> Children { get { return m_Children; } set { m_Children = value; } }        
    };
    
}
