/*
 * Stores the settings of one record as plain get/set properties with no behaviour. Five dimensions
 * (uhab, cont, naci, ralo, mone) each have a usa bool, a not bool, an s string and an orden short.
 * Three more (merc, agen, pais) have only a usa bool and an s string. The remaining fields are an
 * id, a title, an int tipo and three trailing bools. Nothing here ties a usa flag to its string or
 * order, so consistency is left to the code that fills and reads the object.
 */
namespace Seven.Front.Objects
{
    public class EstadisticaCategoria
    {
        #region Private variables

        /// <summary>
        /// Fields follow the constructor's parameter order: the flag pairs first, then the strings,
        /// then the remaining dimensions and the order values. Adding a field means placing it in
        /// both lists at the same position to keep them in step.
        /// </summary>
        private int _id_list;
        private string _titulo;
        private int _tipo;
        private bool _usauhab;
        private bool _uhabnot;
        private bool _usacont;
        private bool _contnot;
        private bool _usanaci;
        private bool _nacinot;
        private bool _usaralo;
        private bool _ralonot;
        private bool _usamone;
        private bool _monenot;
        /// <summary>
        /// The strings run smone, suhab, snaci, scont, sralo, which is not the order of the flag
        /// pairs above (uhab, cont, naci, ralo, mone). Match them by name, not by position.
        /// </summary>
        private string _smone;
        private string _suhab;
        private string _snaci;
        private string _scont;
        private string _sralo;
        /// <summary>
        /// merc, agen and pais have no not flag and no orden field, unlike the five dimensions
        /// above.
        /// </summary>
        private bool _usamerc;
        private string _smerc;
        private bool _usaagen;
        private string _sagen;
        private bool _usapais;
        private string _spais;
        /// <summary>
        /// The order values are short, not int. Their order here (uhab, naci, cont, ralo, mone)
        /// again differs from the flag order, and no uniqueness or range is enforced among them.
        /// </summary>
        private short _orden_uhab;
        private short _orden_naci;
        private short _orden_cont;
        private short _orden_ralo;
        private short _orden_mone;
        private bool _cierre;
        private bool _bmulti;
        private bool _eliminado;

        #endregion

        #region Constructors

        /// <summary>
        /// All bools start false; id_list, tipo and the five orden values start at 0. titulo and
        /// the eight s strings start null.
        /// </summary>
        public EstadisticaCategoria() { }

        /// <summary>
        /// Takes 32 positional arguments: ten bools in a row after tipo, and five shorts in a row
        /// near the end. Swapping two arguments of the same type therefore compiles silently. Each
        /// value is assigned through its property, so setter logic added later also runs here.
        /// </summary>
        public EstadisticaCategoria(int id_list, string titulo, int tipo, bool usauhab, bool uhabnot, bool usacont, bool contnot, bool usanaci, bool nacinot, bool usaralo, bool ralonot, bool usamone, bool monenot, string smone, string suhab, string snaci, string scont, string sralo, bool usamerc, string smerc, bool usaagen, string sagen, bool usapais, string spais, short orden_uhab, short orden_naci, short orden_cont, short orden_ralo, short orden_mone, bool cierre, bool bmulti, bool eliminado)
        {
            this.id_list = id_list;
            this.titulo = titulo;
            this.tipo = tipo;
            this.usauhab = usauhab;
            this.uhabnot = uhabnot;
            this.usacont = usacont;
            this.contnot = contnot;
            this.usanaci = usanaci;
            this.nacinot = nacinot;
            this.usaralo = usaralo;
            this.ralonot = ralonot;
            this.usamone = usamone;
            this.monenot = monenot;
            this.smone = smone;
            this.suhab = suhab;
            this.snaci = snaci;
            this.scont = scont;
            this.sralo = sralo;
            this.usamerc = usamerc;
            this.smerc = smerc;
            this.usaagen = usaagen;
            this.sagen = sagen;
            this.usapais = usapais;
            this.spais = spais;
            this.orden_uhab = orden_uhab;
            this.orden_naci = orden_naci;
            this.orden_cont = orden_cont;
            this.orden_ralo = orden_ralo;
            this.orden_mone = orden_mone;
            this.cierre = cierre;
            this.bmulti = bmulti;
            this.eliminado = eliminado;

        }
        #endregion

        #region Public Properties

        public int id_list
        {
            get { return _id_list; }
            set { _id_list = value; }
        }


        public string titulo
        {
            get { return _titulo; }
            set { _titulo = value; }
        }


        public int tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }


        public bool usauhab
        {
            get { return _usauhab; }
            set { _usauhab = value; }
        }


        /// <summary>
        /// Each not flag is stored independently of its usa flag. An instance can hold a not flag
        /// set while usa is false, and nothing here rejects that combination.
        /// </summary>
        public bool uhabnot
        {
            get { return _uhabnot; }
            set { _uhabnot = value; }
        }


        public bool usacont
        {
            get { return _usacont; }
            set { _usacont = value; }
        }


        public bool contnot
        {
            get { return _contnot; }
            set { _contnot = value; }
        }


        public bool usanaci
        {
            get { return _usanaci; }
            set { _usanaci = value; }
        }


        public bool nacinot
        {
            get { return _nacinot; }
            set { _nacinot = value; }
        }


        public bool usaralo
        {
            get { return _usaralo; }
            set { _usaralo = value; }
        }


        public bool ralonot
        {
            get { return _ralonot; }
            set { _ralonot = value; }
        }


        public bool usamone
        {
            get { return _usamone; }
            set { _usamone = value; }
        }


        public bool monenot
        {
            get { return _monenot; }
            set { _monenot = value; }
        }


        public string smone
        {
            get { return _smone; }
            set { _smone = value; }
        }


        public string suhab
        {
            get { return _suhab; }
            set { _suhab = value; }
        }


        public string snaci
        {
            get { return _snaci; }
            set { _snaci = value; }
        }


        public string scont
        {
            get { return _scont; }
            set { _scont = value; }
        }


        public string sralo
        {
            get { return _sralo; }
            set { _sralo = value; }
        }


        public bool usamerc
        {
            get { return _usamerc; }
            set { _usamerc = value; }
        }


        public string smerc
        {
            get { return _smerc; }
            set { _smerc = value; }
        }


        public bool usaagen
        {
            get { return _usaagen; }
            set { _usaagen = value; }
        }


        public string sagen
        {
            get { return _sagen; }
            set { _sagen = value; }
        }


        public bool usapais
        {
            get { return _usapais; }
            set { _usapais = value; }
        }


        public string spais
        {
            get { return _spais; }
            set { _spais = value; }
        }


        public short orden_uhab
        {
            get { return _orden_uhab; }
            set { _orden_uhab = value; }
        }


        public short orden_naci
        {
            get { return _orden_naci; }
            set { _orden_naci = value; }
        }


        public short orden_cont
        {
            get { return _orden_cont; }
            set { _orden_cont = value; }
        }


        public short orden_ralo
        {
            get { return _orden_ralo; }
            set { _orden_ralo = value; }
        }


        public short orden_mone
        {
            get { return _orden_mone; }
            set { _orden_mone = value; }
        }


        /// <summary>
        /// cierre, bmulti and eliminado also appear, with the same names and types, on
        /// EstadisticaComposicion. Nothing here links the two classes.
        /// </summary>
        public bool cierre
        {
            get { return _cierre; }
            set { _cierre = value; }
        }


        public bool bmulti
        {
            get { return _bmulti; }
            set { _bmulti = value; }
        }


        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }


        #endregion
    }
}
