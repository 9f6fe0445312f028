/*
 * Stores three Int32 ids, id_crel, id_cont and id_peri, along with an Int16 release, through a
 * four-argument constructor or per-property setters. The properties copy values to and from their
 * private fields and add no checks.
 */
using System;

namespace Seven.Front.Settings.Objects
{
    public class ContratoRelease
    {
        private Int32 _id_crel;
        private Int32 _id_cont;
        private Int32 _id_peri;
        /// <summary>
        /// Int16 limits release to -32768 through 32767, so an int value needs an explicit cast
        /// before it can be passed in.
        /// </summary>
        private Int16 _release;

        public ContratoRelease() { }
        public ContratoRelease(Int32 id_crel, Int32 id_cont, Int32 id_peri, Int16 release)
        {
            this.id_crel = id_crel;
            this.id_cont = id_cont;
            this.id_peri = id_peri;
            this.release = release;
        }

        public Int32 id_crel
        {
            get { return _id_crel; }
            set { _id_crel = value; }
        }

        public Int32 id_cont
        {
            get { return _id_cont; }
            set { _id_cont = value; }
        }

        public Int32 id_peri
        {
            get { return _id_peri; }
            set { _id_peri = value; }
        }

        public Int16 release
        {
            get { return _release; }
            set { _release = value; }
        }
    }
}
