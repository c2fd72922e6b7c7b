/*
 * Represents an action with a lifecycle status. Its equality methods extend Action's full and
 * simple checks by also comparing Status, and GetSimilars uses the simple check to find other
 * projects that match in content.
 */
using System;
using System.Collections.Generic;

namespace Kernel
{
    public class Project : Action
    {
        public enum ProjectStatus
        {
            NotConfirmed = 0,
            Confirmed = 1,
            Postponed = 2,
            Started = 3,
            Finished = 4
        };

        public ProjectStatus Status;

        /// <summary>
        /// Starts as Confirmed, not NotConfirmed.
        /// </summary>
        public Project()
        {
            Status = ProjectStatus.Confirmed;
        }

        /// <summary>
        /// Requires the Base fields, the Action fields and Status to match.
        /// </summary>
        public bool IsEqual(ref Project iProject)
        {
            Action lAction = iProject;
            bool lIsEqual = base.IsEqual(ref lAction);
            lIsEqual = lIsEqual && Status == iProject.Status;
            return lIsEqual;
        }

        /// <summary>
        /// Ignores id and timestamps, and compares the Action content and Status.
        /// </summary>
        public bool IsEqualSimple(ref Project iProject)
        {
            Action lAction = iProject;
            bool lIsEqual = base.IsEqualSimple(ref lAction);
            lIsEqual = lIsEqual && Status == iProject.Status;
            return lIsEqual;
        }

        /// <summary>
        /// Candidates with this project's id are skipped, so the project itself is never returned.
        /// </summary>
        public List<Project> GetSimilars(ref List<Project> iProjects)
        {
            List<Project> lProjects = new List<Project>();

            for (int i = 0; i < iProjects.Count; ++i)
            {
                Project lProject = iProjects[i];
                if (IsEqualSimple(ref lProject) && GetId() != lProject.GetId())
                {
                    lProjects.Add(lProject);
                }
            }

            return lProjects;
        }
    }
}
