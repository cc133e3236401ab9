using System.Collections.Generic;

using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.Runtime.Biz.Service
{
    /// <summary>
    /// Stores module tree nodes and answers queries on them.
    /// </summary>
    public interface IModuleTreeService
    {
        /// <summary>
        /// Appends the nodes in the order given.
        /// </summary>
        void InsertMouduleTree(ModuleTree[] trees);

        /// <summary>
        /// The nodes of that tag under fullCode, the node itself left out.
        /// </summary>
        IList<ModuleTree> QueryModulTree(string fullCode, string tag);

        /// <summary>
        /// The nodes of that tag: all of them when fullCode is null, else that node and those under it.
        /// </summary>
        IList<ModuleTree> QueryModuleTreeFromRoot(long id, string fullCode, string tag);

        /// <summary>
        /// Whether a node of any tag has that FullCode.
        /// </summary>
        bool IsExistByFullCode(string fullCode);
    }
}
