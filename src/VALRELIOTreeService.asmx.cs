/*
 * A SOAP web service reads and writes a module tree. Incoming ModelTree records are copied into
 * ModuleTree entities and passed to IModuleTreeService, and query results are mapped back to
 * ModelTree by one private converter. Each web method gets the tree service from ServiceFactory on
 * every call, and the class keeps no state between calls. The two mapping directions copy
 * different fields: insert takes Tag but ignores Id, PId, Level and OrderNo, while queries fill
 * those and leave Tag unset.
 */
using System;
using System.Web;
using System.Web.Services;

using VALRELIO.Services.Common.Services;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataObject.Entity;
using System.Collections.Generic;
using System.Linq;

namespace VALRELIO.Services.Common.WebSite
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class VALRELIOTreeService : System.Web.Services.WebService
    {
        [WebMethod(Description = "新增模块数据,从根到子的所有未发布过的数据入库")]
        public void InsertModelTree(ModelTree[] nodeList)
        {
            // A null or empty array returns at once without fetching the tree service, so nothing
            // is inserted.
            if (nodeList != null && nodeList.Length > 0)
            {
                IModuleTreeService mtreeService = ServiceFactory.GetService<IModuleTreeService>();
                ModuleTree[] trees = new ModuleTree[nodeList.Length];
                for (int i = 0; i < nodeList.Length; i++)
                {
                    ModelTree t = nodeList[i];
                    trees[i] = new ModuleTree();
                    trees[i].Code = t.Code;
                    trees[i].FullCode = t.FullCode;
                    trees[i].IsBizComponent = t.IsBizComponent;
                    trees[i].IsLeaf = t.IsLeaf;
                    trees[i].IsSystem = t.IsSystem;
                    trees[i].Name = t.Name;
                    // Status is always set to NotPublished, since ModelTree has no status field to
                    // copy from.
                    trees[i].Status = VALRELIO.Runtime.Context.NodeStatus.NotPublished;
                    trees[i].Tag = t.Tag;
                }
                // All nodes go to the service in one call, in the caller's array order.
                mtreeService.InsertMouduleTree(trees);
            }
        }

        [WebMethod(Description="查询当前结点下面所有的子结点的集合")]
        public ModelTree[] QueryNodesByParentFullCode(string fullCode, string tag)
        {
            IModuleTreeService mtreeService = ServiceFactory.GetService<IModuleTreeService>();
            // fullCode and tag are passed through unchanged, so the service decides how nodes are
            // matched.
            IList<ModuleTree> treeList = mtreeService.QueryModulTree(fullCode, tag);
            IList<ModelTree> modules = new List<ModelTree>();
            foreach (ModuleTree tree in treeList)
            {
                modules.Add(MetadataTree2WebServiceTree(tree));
            }
            return modules.ToArray<ModelTree>();
        }


        [WebMethod(Description= "从根开始,包含自身及所有子结点的集合")]
        public ModelTree[] QueryAllNodes(string tag)
        {
            IModuleTreeService mtreeService = ServiceFactory.GetService<IModuleTreeService>();
            // The fixed -1 and null arguments are passed as given; only tag comes from the caller.
            IList<ModuleTree> treeList = mtreeService.QueryModuleTreeFromRoot(-1,null,tag);
            IList<ModelTree> modules = new List<ModelTree>();
            foreach (ModuleTree tree in treeList)
            {
                modules.Add(MetadataTree2WebServiceTree(tree));
            }
            return modules.ToArray<ModelTree>();
        }

        /// <summary>
        /// Tag is not copied here, so every node returned by the query methods has a null Tag.
        /// </summary>
        private ModelTree MetadataTree2WebServiceTree(ModuleTree item)
        {
            ModelTree module = new ModelTree();
            module.Code = item.Code;
            module.FullCode = item.FullCode;
            module.Name = item.Name;
            module.IsBizComponent = item.IsBizComponent;
            module.IsSystem = item.IsSystem;
            module.IsLeaf = item.IsLeaf;
            module.Id = item.ID;
            module.PId = item.PID;
            module.Level = item.Level;
            module.OrderNo = item.OrderNo;

            return module;
        }

        [WebMethod(Description="判断当前fullCode是否在")]
        public Boolean IsExistByFullCode(string fullCode)
        {
            IModuleTreeService mtreeService = ServiceFactory.GetService<IModuleTreeService>();
            return mtreeService.IsExistByFullCode(fullCode);
        }
        
    }

    /// <summary>
    /// Public get/set properties and a parameterless constructor let this type be serialized as the
    /// web methods' parameter and return element.
    /// </summary>
    [Serializable]
    public class ModelTree
    {
        public string Name { get; set; }

        public string FullCode { get; set; }
        public string Code { get; set; }
        public bool IsBizComponent { get; set; }
        public bool IsSystem { get; set; }
        public bool IsLeaf { get; set; }
        public long Id { get; set; }
        public long PId { get; set; }
        public int Level { get; set; }
        public int OrderNo { get; set; }
        /// <summary>
        /// Only InsertModelTree reads Tag.
        /// </summary>
        public string Tag { get; set; }

    }
}
