using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// A task of this project together with its links to tasks of other projects: one
    /// ExternalLink for each external predecessor or successor.
    /// </summary>
    [Serializable]
    public class ExternalLinkedTask
    {
        private readonly MPPFile m_file;
        private readonly Task m_linkedTask;
        private readonly ArrayList m_links = new ArrayList();

        public ExternalLinkedTask(MPPFile file, Task linkedTask)
        {
            m_file = file;
            m_linkedTask = linkedTask;
        }

        /// <summary>The task of this project that the links belong to.</summary>
        public Task LinkedTask
        {
            get { return m_linkedTask; }
        }

        public MPPFile ParentFile
        {
            get { return m_file; }
        }

        /// <summary>The ExternalLink objects, in the order they were added.</summary>
        public ArrayList ExternalLinks
        {
            get { return m_links; }
        }

        /// <summary>
        /// Adds a link read from this project's placeholder task.
        /// </summary>
        public ExternalLink addExternalLink(Task localTask, Task externalTask, MPPRelation relation, LinkType type)
        {
            return addExternalLink(localTask, externalTask, relation, type, false);
        }

        /// <summary>
        /// Adds a link. localTask is this project's copy of the external task, externalTask the
        /// task in the other file (null when that file could not be read), relation the link
        /// between LinkedTask and the copy. newLink takes the link date from the external task
        /// rather than from the copy. The link's differences are found as it is added.
        /// </summary>
        public ExternalLink addExternalLink(Task localTask, Task externalTask, MPPRelation relation, LinkType type, bool newLink)
        {
            ExternalLink link = new ExternalLink(m_linkedTask, localTask, externalTask, relation, type, newLink);
            link.FindDifferences();
            m_links.Add(link);
            return link;
        }

        public bool HasPredecessors()
        {
            return HasLinks(LinkType.Predecessor);
        }

        public bool HasSuccessors()
        {
            return HasLinks(LinkType.Successor);
        }

        private bool HasLinks(LinkType type)
        {
            foreach (ExternalLink link in m_links)
            {
                if (link.Type == type)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
