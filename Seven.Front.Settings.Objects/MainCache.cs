/*
 * Keeps one shared Cache per IdUsuario in a static list that grows on demand.
 */
using System.Collections.Generic;

namespace Seven.Front.Settings.Objects
{
    public class MainCache
    {
        public static List<Cache> Caches = new List<Cache>();

        private static readonly object CachesLock = new object();

        /// <summary>
        /// Returns the first Cache with a matching IdUsuario, or else adds and returns a new one.
        /// The lookup and the insert share CachesLock, so concurrent first calls for one id add
        /// just one entry.
        /// </summary>
        public static Cache GetCache(int IdUsuario)
        { 
            lock (CachesLock)
            {
                foreach(Cache c in Caches)
                {
                    if (c.IdUsuario == IdUsuario)
                    { return c; }
                }

                Cache c2 = new Cache();
                c2.IdUsuario = IdUsuario;
                Caches.Add(c2);
                return c2;
            }
        }  

    }
}
