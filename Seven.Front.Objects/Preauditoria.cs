/*
 * Groups six independent bool flags with two integer identifiers in a mutable object. It is built
 * empty, with all flags false and both ids 0, or through an eight-argument constructor that writes
 * through the properties.
 */
namespace Seven.Front.Objects
{
    public class Preauditoria
    {
        #region Privates
        private bool _faca;
        private bool _aloj;
        private bool _pror;
        private bool _ford;
        private bool _spos;
        private bool _casa;
        private int _id_datos;
        private int _id_oper;
        #endregion


        public Preauditoria()
        {
        }

        /// <summary>
        /// The six leading bools are positional, so passing them in another order compiles and sets
        /// the wrong flags; named arguments make the mapping explicit.
        /// </summary>
        public Preauditoria(
              bool faca
            , bool aloj
            , bool pror
            , bool ford
            , bool spos
            , bool casa
            , int id_datos
            , int id_oper
            )
        {
            this.faca = faca;
            this.aloj = aloj;
            this.pror = pror;
            this.ford = ford;
            this.spos = spos;
            this.casa = casa;
            this.id_datos = id_datos;
            this.id_oper = id_oper;
        }

        /// <summary>
        /// No flag is derived from another; each getter only reads the field written by its own
        /// setter.
        /// </summary>
        public bool faca
        {
            get { return _faca; }
            set { _faca = value; }
        }
        public bool aloj
        {
            get { return _aloj; }
            set { _aloj = value; }
        }
        public bool pror
        {
            get { return _pror; }
            set { _pror = value; }
        }
        public bool ford
        {
            get { return _ford; }
            set { _ford = value; }
        }
        public bool spos
        {
            get { return _spos; }
            set { _spos = value; }
        }
        public bool casa
        {
            get { return _casa; }
            set { _casa = value; }
        }
        /// <summary>
        /// id_datos and id_oper are plain ints with no range check, and 0 is also their unset
        /// value.
        /// </summary>
        public int id_datos
        {
            get { return _id_datos; }
            set { _id_datos = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }

    }
}
