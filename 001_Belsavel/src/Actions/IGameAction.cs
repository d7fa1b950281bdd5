namespace Belsavel.Actions
{
    /// <summary>
    /// A step the game performs for a tutorial or a quest: Execute runs it, Stop ends it where it
    /// is, and Undo takes its effect back.
    /// </summary>
    public interface IGameAction
    {
        void Execute();
        void Stop();
        void Undo();
    }
}
