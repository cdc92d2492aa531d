/*
 * Plain holder for one graph: time and value lists, a title, its ZedGraph pane and an optional
 * variable.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using ObdeNia.Solution;

namespace CydevioAsistent {
    public class GraphInformation {
        /// <summary>
        /// Neither list is created here, so both stay null until a caller assigns them.
        /// </summary>
        public List<System.DateTime> xData;
        public List<double> yData;
        public string Title;
        public GraphPane Pane;
        /// <summary>
        /// Explicitly null by default, so readers must allow a graph with no variable attached.
        /// </summary>
        public ObdeNia.Solution.CydevioVariable Variable = null;
    }
}
