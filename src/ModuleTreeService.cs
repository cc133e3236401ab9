/*
 * Persists module tree nodes to one XML file and answers tag and FullCode-prefix queries by
 * reading the whole file each time. Inserts and queries both go through Load under fileLock, so
 * within one instance a write never interleaves with a read. A missing file reads as an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;

using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.Runtime.Biz.Service
{
    /// <summary>
    /// Keeps the module tree in one XML file, App_Data/ModuleTree.xml under the site, in stored order.
    /// Every read and write of the file is made under one lock.
    /// </summary>
    public class ModuleTreeService : IModuleTreeService
    {
        private readonly object fileLock = new object();
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(List<ModuleTree>));

        private string FilePath
        {
            get { return HostingEnvironment.MapPath("~/App_Data/ModuleTree.xml"); }
        }

        public void InsertMouduleTree(ModuleTree[] trees)
        {
            lock (fileLock)
            {
                List<ModuleTree> nodes = Load();
                foreach (ModuleTree tree in trees)
                {
                    // IDs come from the running count: with 3 stored nodes, two inserted nodes get
                    // 4 and then 5, and the caller's objects are changed in place.
                    tree.ID = nodes.Count + 1;
                    nodes.Add(tree);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                // File.Create truncates the file, so every insert rewrites the whole list, old
                // nodes plus new.
                using (FileStream stream = File.Create(FilePath))
                {
                    serializer.Serialize(stream, nodes);
                }
            }
        }

        public IList<ModuleTree> QueryModulTree(string fullCode, string tag)
        {
            // The FullCode inequality drops the node itself from the prefix match. fullCode must
            // not be null here, as StartsWith throws on a null argument.
            return Find(node => node.Tag == tag && node.FullCode != fullCode && IsUnder(node, fullCode));
        }

        public IList<ModuleTree> QueryModuleTreeFromRoot(long id, string fullCode, string tag)
        {
            // id is not read. A null fullCode skips the prefix test and returns every node of the
            // tag.
            return Find(node => node.Tag == tag && (fullCode == null || IsUnder(node, fullCode)));
        }

        public bool IsExistByFullCode(string fullCode)
        {
            return Find(node => node.FullCode == fullCode).Count > 0;
        }

        /// <summary>
        /// A node is under another when its FullCode starts with the other's FullCode.
        /// </summary>
        private static bool IsUnder(ModuleTree node, string fullCode)
        {
            return node.FullCode.StartsWith(fullCode, StringComparison.Ordinal);
        }

        private List<ModuleTree> Find(Predicate<ModuleTree> match)
        {
            lock (fileLock)
            {
                return Load().FindAll(match);
            }
        }

        private List<ModuleTree> Load()
        {
            if (!File.Exists(FilePath))
            {
                return new List<ModuleTree>();
            }
            using (FileStream stream = File.OpenRead(FilePath))
            {
                return (List<ModuleTree>)serializer.Deserialize(stream);
            }
        }
    }
}
