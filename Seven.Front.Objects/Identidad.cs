/*
 * Pairs a small four-value holder with a static registry that hands out one Cache per IdUsuario.
 * The registry creates an entry on the first request for an id and returns that same instance on
 * later requests.
 */
using System.Collections.Generic;

namespace Seven.Front.Objects
{
    public class Identidad
    {
        private int _U;
        public int U { get { return _U; } set { _U = value; } }

        private string _N;
        public string N { get { return _N; } set { _N = value; } }

        private int _D;
        public int D { get { return _D; } set { _D = value; } }

        private string _I;
        public string I { get { return _I; } set { _I = value; } }

        /// <summary>
        /// Writes the backing fields directly, which has the same effect as the property setters
        /// because they add no logic.
        /// </summary>
        public Identidad(int U, string N, int D, string I)
        {
            _U = U;
            _N = N;
            _D = D;
            _I = I;
        }

    }

    public class MainCache
    {
        static public List<Cache> Caches = new List<Cache>();

        static private readonly object CachesLock = new object();

        /// <summary>
        /// Searches Caches linearly while holding CachesLock. If no entry has this IdUsuario, it
        /// creates one, adds it and returns it. Example: two calls with 7 on an empty list leave
        /// one entry, and both calls get the same object. GetCache itself never removes entries.
        /// </summary>
        static public Cache GetCache(int IdUsuario)
        {
            lock (CachesLock)
            {
                foreach (Cache cache in Caches)
                {
                    if (cache.IdUsuario == IdUsuario)
                    {
                        return cache;
                    }
                }

                Cache rcache = new Cache();
                rcache.IdUsuario = IdUsuario;
                Caches.Add(rcache);
                return rcache;
            }
        }
    }
}
