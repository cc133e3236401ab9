/*
 * Holds one module tree node as a plain record that XmlSerializer writes and reads in whole lists.
 */
using System;

namespace VALRELIO.Runtime.DataObject.Entity
{
    /// <summary>
    /// A stored node of the module tree.
    /// </summary>
    [Serializable]
    public class ModuleTree
    {
        /// <summary>
        /// Assigned on insert as the stored count plus one, so an empty file's first node gets 1.
        /// </summary>
        public long ID { get; set; }
        public long PID { get; set; }
        public string Code { get; set; }
        public string FullCode { get; set; }
        public string Name { get; set; }
        public string Tag { get; set; }
        public bool IsBizComponent { get; set; }
        public bool IsSystem { get; set; }
        public bool IsLeaf { get; set; }
        public int Level { get; set; }
        public int OrderNo { get; set; }
        public VALRELIO.Runtime.Context.NodeStatus Status { get; set; }
    }
}
