/*
 * Computes which references close cycles, a dependency level for each project, and a number for
 * each group of projects joined by references, writing the results into the Level and Graph of the
 * ProjectInfo objects passed in. Paths are grown one reference per pass as chains of
 * ProjectInfoNode starting from every reference, and a chain that returns to its root marks its
 * closing reference as cyclic. Levels are then assigned bottom-up over the remaining references,
 * groups are found by walking references in both directions, and levels are shifted to start at
 * zero and raised toward their lowest referrer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    /// <summary>
    /// This class is used to calculate dependencies between all projects 
    /// inside a solution.  It follows reference chains as linked lists
    /// to find cycles, then calculates levels and connected graphs.
    /// </summary>
    class LinkedListDependencyCalculator : IDependencyCalculator
    {
        /// <summary>
        /// calculate the dependencies between projects, level and reference levels
        /// </summary>
        /// <param name="Projects">projects to analyze</param>
        /// <param name="References">dependencies to analyze</param>
        /// <param name="output">output to be posted</param>
        public void CalcDependencies(IEnumerable<ProjectInfo> Projects, IEnumerable<ProjectInfoReference> References, DisplayOptions output)
        {
            // A null output gets a callback that discards progress text, so the Display calls
            // below need no null checks.
            if (output == null)
                output = new DisplayOptions { Display = (string s) => { } };

            // just making sure
            int hash = 0;
            // Numbers the references 0, 1, 2 and so on in enumeration order on every call,
            // overwriting any earlier Hash, before any reference is stored in the CycleRefs set.
            foreach (ProjectInfoReference pir in References)
                pir.Hash = hash++;

            // set everything to level 0
            foreach (ProjectInfo pi in Projects)
            {
                // Level 0 means not yet levelled and Graph 0 means not yet grouped; the loops
                // below rely on both meanings.
                pi.Level = 0;
                pi.Graph = 0;
            }

            // Starts one single-hop path per reference, rooted at the referring project; a
            // reference from a project to itself already returns to its root and is marked as a
            // cycle at once.
            List<ProjectInfoNode> cycles = new List<ProjectInfoNode>();
            cycles.AddRange(from re in References
                            select new ProjectInfoNode
                            {
                                Root = re.Referring,
                                Current = re.Referred,
                                Reference = re
                            });
            cycles.Where(ci => ci.Root == ci.Current)
                .ToList()
                .ForEach(ci => ci.InCycle = true);
            // CycleRefs holds the reference that closes each path back to its root; these are
            // skipped when growing paths and left out of the level calculation.
            HashSet<ProjectInfoReference> CycleRefs = new HashSet<ProjectInfoReference>();
            foreach (ProjectInfoNode n in cycles.Where(ci => ci.InCycle))
            {
                CycleRefs.Add(n.Reference);
            }

            int depth = 1;
            bool changed = true;
            // Each pass extends every open path by one outgoing reference of its current end, and
            // ends when no path can grow, which must happen because a path never reuses a
            // reference. Example: with A→B and B→A, pass one turns A→B into A→B→A and B→A into
            // B→A→B, both close, so both references enter CycleRefs and pass two produces nothing.
            while (changed)
            {
                output.Display("calculating dependency depth " + depth);
                changed = false;
                List<ProjectInfoNode> newCycles = new List<ProjectInfoNode>();

                IEnumerable<ProjectInfoNode> nc = from ci in cycles
                                                  where !ci.InCycle
                                                  select ci;


                Dictionary<ProjectInfo, List<ProjectInfoReference>> prefs = new Dictionary<ProjectInfo, List<ProjectInfoReference>>();
                foreach (ProjectInfoReference tmppir in References)
                {
                    // A key is added only when no existing key has the same ID, compared ignoring
                    // case.
                    if (!prefs.Keys.Any(piT => string.Compare(piT.ID, tmppir.Referring.ID, true) == 0))
                        prefs.Add(tmppir.Referring, new List<ProjectInfoReference>());
                    prefs[tmppir.Referring].Add(tmppir);
                }

                foreach (ProjectInfoNode cyc in nc)
                {
                    if (prefs.Keys.Any(piT => string.Compare(piT.ID, cyc.Current.ID, true) == 0))
                    {
                        List<ProjectInfoReference> currentRefs = prefs[cyc.Current];
                        // Skips references already on this path, found by walking Prev, and
                        // references already known to close a cycle.
                        IEnumerable<ProjectInfoReference> nextRefs = from re in currentRefs
                                                                     where !cyc.Contains(re) && !CycleRefs.Contains(re)
                                                                     select re;
                        IEnumerable<ProjectInfoNode> newItems = from re in nextRefs
                                                                select new ProjectInfoNode
                                                                {
                                                                    Root = cyc.Root,
                                                                    Prev = cyc,
                                                                    Current = re.Referred,
                                                                    Reference = re
                                                                };

                        newCycles.AddRange(newItems);
                    }
                }

                newCycles.Where(ci => ci.Root == ci.Current)
                    .ToList()
                    .ForEach(ci => ci.InCycle = true);

                foreach (ProjectInfoNode n in newCycles.Where(ci => ci.InCycle))
                {
                    CycleRefs.Add(n.Reference);
                }

                changed = newCycles.Count > 0;
                cycles = newCycles;
                depth++;
            }

            // Reference removed cycles to calculate levels.
            List<ProjectInfoReference> TmpReferences = (from re in References
                                                        where !CycleRefs.Contains(re)
                                                        select re).ToList();

            // Projects with no outgoing reference left after removing cycle references are leaves
            // and get level 1.
            foreach (ProjectInfo pi in from piT in Projects
                                       where
                                           ((from re in TmpReferences
                                             where piT == re.Referring
                                             select re).Count() == 0)
                                       select piT)
                pi.Level = 1;

            changed = true;
            output.Display("calculating dependency levels");
            // Gives an unlevelled project a level one above its highest dependency, but only once
            // every dependency has a level. Example: A→B, B→C, C a leaf gives C=1, then B=2, then
            // A=3; a project later in the same pass can already use a level set earlier in that
            // pass.
            while (changed)
            {
                changed = false;
                foreach (ProjectInfo pi in from piT in Projects
                                           where piT.Level == 0
                                           select piT)
                {
                    IEnumerable<ProjectInfoReference> myrefs = from re in TmpReferences where re.Referring == pi select re;
                    if (myrefs.Count() > 0)
                    {
                        // myrefs is non-empty here, so the default is never used; a minimum of 0
                        // means some dependency is still unlevelled.
                        int m = myrefs.MinOrDefault(re => re.Referred.Level, 0);
                        if (m > 0)
                        {
                            pi.Level = myrefs.Max(re => re.Referred.Level) + 1;
                            changed = true;
                        }
                    }
                }
            }

            int graph = 0;
            // Each round starts a new group from the highest-level ungrouped project and spreads
            // its number through References in both directions, cycle references included, until a
            // step finds no ungrouped neighbour.
            while (Projects.Any(piT => piT.Graph == 0))
            {
                graph++;
                output.Display("calculating dependency graph " + graph);
                ProjectInfo newPi = Projects.Where(piT => piT.Graph == 0).OrderByDescending(piT => piT.Level).FirstOrDefault();
                newPi.Graph = graph;
                List<ProjectInfo> toLookFor = new List<ProjectInfo> { newPi };
                changed = true;
                while (changed)
                {
                    List<ProjectInfo> found = new List<ProjectInfo>();
                    foreach (ProjectInfo pi in toLookFor)
                    {
                        // Only ungrouped projects are collected, and they are numbered before the
                        // next step, so the walk never returns to a grouped project and ends;
                        // duplicates in found only set the same number twice.
                        found.AddRange(from re in References where re.Referred == pi && re.Referring.Graph == 0 select re.Referring);
                        found.AddRange(from re in References where re.Referring == pi && re.Referred.Graph == 0 select re.Referred);
                    }
                    changed = (found.Count > 0);
                    foreach (ProjectInfo pi in found)
                        pi.Graph = graph;
                    toLookFor = found;
                }
            }





            // levels start at zero
            foreach (ProjectInfo pi in Projects)
                pi.Level = pi.Level - 1;

            // After the shift to zero-based levels, raises each project to sit just below its
            // lowest-level referrer. Example: C at level 0 referred to only by A at level 3
            // becomes level 2. This is a single pass in Projects order, so a raise does not
            // revisit projects already handled.
            foreach (ProjectInfo pi in Projects)
            {
                ProjectInfoReference pir = (
                    from re in References
                    where re.Referred == pi
                    orderby re.Referring.Level
                    select re).FirstOrDefault();

                if (pir != null)
                {
                    ProjectInfo young = pir.Referring;
                    if (young.Level > (pi.Level + 1))
                        pi.Level = young.Level - 1;
                }
            }
        }

        /// <summary>
        /// One step of a path: Current is reached from Root through Reference, and Prev links to
        /// the previous step, null on the first hop.
        /// </summary>
        private class ProjectInfoNode
        {
            public ProjectInfoNode Prev;
            public ProjectInfo Root;
            public ProjectInfo Current;
            public ProjectInfoReference Reference;
            public bool InCycle;

            /// <summary>
            /// Checks only the earlier steps through Prev, not this node's own Reference.
            /// </summary>
            public bool Contains(ProjectInfoReference pir)
            {
                for (ProjectInfoNode node = Prev; node != null; node = node.Prev)
                {
                    if (node.Reference == pir)
                        return true;
                }
                return false;
            }
        }
    }
}
