namespace Telbezo.Obnotro.Elverio
{
    /// <summary>
    /// Hands out an object together with the action that releases it: <see cref="Dispose"/> calls
    /// that action with <see cref="BaseObject"/>.
    /// </summary>
    public sealed class DisposableWrapper<T> : IDisposable
    {
        private readonly Action<T> _dispose;

        public DisposableWrapper(T baseObject, Action<T> dispose)
        {
            BaseObject = baseObject;
            _dispose = dispose;
        }

        public T BaseObject { get; }

        public void Dispose() => _dispose?.Invoke(BaseObject);
    }
}
