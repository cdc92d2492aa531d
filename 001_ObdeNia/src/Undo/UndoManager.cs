namespace ObdeNia.Undo
{
    /// <summary>
    /// Identifies possible undo operations
    /// </summary>
    public enum UndoOperations { Select, Change, Remove, Add, Move, UnPaste, Rotate, Mirror }
    /// Steps to do if UserRevert occurs
    public enum UndoSteps { None, Select, AddComponent, RemoveComponent, MoveComponent, RotateComponent, MirrorComponent };
}
