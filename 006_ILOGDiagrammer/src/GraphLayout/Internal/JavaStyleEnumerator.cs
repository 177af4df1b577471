namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System.Collections;

    /// <summary>
    /// HasMoreElements/NextElement over a .NET enumerator; one made from a collection keeps it,
    /// so TranslateUtil can hand the collection back.
    /// </summary>
    internal class JavaStyleEnumerator : IJavaStyleEnumerator
    {
        private readonly ICollection _collection;
        private readonly IEnumerator _enumerator;
        private bool _hasNext;

        public JavaStyleEnumerator(ICollection collection)
            : this(collection.GetEnumerator())
        {
            _collection = collection;
        }

        public JavaStyleEnumerator(IEnumerator enumerator)
        {
            _enumerator = enumerator;
            _hasNext = enumerator.MoveNext();
        }

        public bool HasMoreElements()
        {
            return _hasNext;
        }

        public object NextElement()
        {
            if (!_hasNext)
                throw new System.InvalidOperationException();
            object current = _enumerator.Current;
            _hasNext = _enumerator.MoveNext();
            return current;
        }

        public bool IsCreatedFromCollection()
        {
            return _collection != null;
        }

        public ICollection GetCollection()
        {
            return _collection;
        }
    }
}
