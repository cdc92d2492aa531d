/*
 * Describes undo records: an UndoStep groups the UndoOperation entries of one UndoSteps kind, and
 * each entry holds the affected type, the operation kind and an Object that the constructor leaves
 * unset.
 */
using System.Collections.Generic;

namespace ObdeNia.Undo
{
    public class UndoOperation
	{
        public UndoOperation(System.Type type, UndoOperations operation)
        {
            this.Type = type;
            this.Operation = operation;
        }

        public System.Type Type { get; set; }
        public object Object { get; set; }
        public UndoOperations Operation { get; set; }

	}

	public class UndoStep
	{
		public UndoSteps Step;
        public List<UndoOperation> Operations;

        public UndoStep()
        {
            this.Operations = new List<UndoOperation>();
        }

        public UndoStep(UndoSteps step): this()
        {
            this.Step = step;
        }

	}
}
