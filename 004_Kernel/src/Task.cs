/*
 * Represents a task as a project with a start, an end, a kind and a position. Full and simple
 * equality add StartTime, EndTime and Position on top of the Project checks. A static helper
 * compares two task lists by id, and GetSimilars finds content-equal tasks with other ids.
 */
using System;
using System.Collections.Generic;

namespace Kernel
{
    public class Task : Project
    {
        public enum TaskKind
        {
            Undefined = 0,
            Rdv = 1,
            Meeting = 2,
            Phone = 3,
            Mail = 4
        };

        public System.DateTime StartTime;
        public System.DateTime EndTime;
        /// <summary>
        /// Kind is not part of either equality check.
        /// </summary>
        public TaskKind Kind;
        public long Position;

        /// <summary>
        /// StartTime and EndTime start as DateTime.MinValue, and Status starts as Confirmed through
        /// the Project constructor.
        /// </summary>
        public Task()
        {
            Position = 0;
            Kind = TaskKind.Undefined;
        }

        /// <summary>
        /// Two tasks that differ only in Kind compare as equal here.
        /// </summary>
        public bool IsEqual(ref Task iTask)
        {
            Project lProject = iTask;
            bool lIsEqual = base.IsEqual(ref lProject);
            if (lIsEqual)
            {
                lIsEqual = lIsEqual && StartTime == iTask.StartTime;
                lIsEqual = lIsEqual && EndTime == iTask.EndTime;
                lIsEqual = lIsEqual && Position == iTask.Position;
            }
            return lIsEqual;
        }

        /// <summary>
        /// Returns the first task with the id, or null.
        /// </summary>
        private static Task GetTask(long iId, ref List<Task> iList)
        {
            Task lTask = null;
            foreach (Task lTmp in iList)
            {
                if (iId == lTmp.GetId())
                {
                    lTask = lTmp;
                    break;
                }
            }
            return lTask;
        }

        /// <summary>
        /// The counts must match, and each task of iList1 must find an equal task with the same id
        /// in iList2. Matching is one-way, so duplicate ids in iList1 can match the same task
        /// twice.
        /// </summary>
        public static bool IsEqual(ref List<Task> iList1, ref List<Task> iList2)
        {
            bool lIsEqual = (iList1.Count == iList2.Count);
            if (lIsEqual)
            {
                foreach (Task lTask1 in iList1)
                {
                    Task lTask2 = GetTask(lTask1.GetId(), ref iList2);
                    if (lTask2 == null)
                    {
                        lIsEqual = false;
                        break;
                    }
                    else
                    {
                        if (!lTask1.IsEqual(ref lTask2))
                        {
                            lIsEqual = false;
                            break;
                        }
                    }
                }
            }
            return lIsEqual;
        }

        /// <summary>
        /// Like IsEqual, but it builds on Project.IsEqualSimple, so ids and the Base timestamps are
        /// ignored.
        /// </summary>
        public bool IsEqualSimple(ref Task iTask)
        {
            Project lProject = iTask;
            bool lIsEqual = base.IsEqualSimple(ref lProject);
            if (lIsEqual)
            {
                lIsEqual = lIsEqual && StartTime == iTask.StartTime;
                lIsEqual = lIsEqual && EndTime == iTask.EndTime;
                lIsEqual = lIsEqual && Position == iTask.Position;
            }
            return lIsEqual;
        }

        /// <summary>
        /// Returns the tasks that are equal under IsEqualSimple, skipping any that share this
        /// task's id.
        /// </summary>
        public List<Task> GetSimilars(ref List<Task> iTasks)
        {
            List<Task> lTasks = new List<Task>();

            for (int i = 0; i < iTasks.Count; ++i)
            {
                Task lTask = iTasks[i];
                if (IsEqualSimple(ref lTask) && GetId() != lTask.GetId())
                {
                    lTasks.Add(lTask);
                }
            }

            return lTasks;
        }
    }
}
