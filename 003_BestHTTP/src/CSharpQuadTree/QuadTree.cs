using System;

namespace CSharpQuadTree
{
    /// <summary>
    /// The tree over IQuadObject that SceneManager holds; its callers only keep and hand it on.
    /// </summary>
    public class QuadTree<T> where T : class, IQuadObject
    {
    }
}
