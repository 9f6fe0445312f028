/*
 * Holds one record of twenty fields behind plain get/set properties. After an int, a string, a
 * short and a second int, the fields come in five triples of the same shape (bool, bool, string)
 * for ralo, mone, uhab, cont and naci, followed by one last bool. The class stores each triple as
 * given, and nothing here reads or combines them. The parameterless constructor leaves the ints
 * and the short at 0, the strings null and the bools false.
 */
namespace Seven.Front.Settings.Objects
{	
	public class Expresion
	{
		private int _id_expre;
		private string _nombre_expr;
		/// <summary>
		/// A short, so it holds -32768 to 32767. An int argument needs an explicit cast, and an int
		/// variable cast with (short) in an unchecked context wraps, so 40000 becomes -25536.
		/// </summary>
		private short _ktegoria;
		private int _id_noex;
		/// <summary>
		/// In each triple the usa- flag and the -not flag are separate fields, so this class
		/// accepts all four true/false combinations of the two.
		/// </summary>
		private bool _usaralo;
		private bool _ralonot;
		/// <summary>
		/// The string of each triple is independent of its two bools: setting one does not clear or
		/// change the others, so a string may stay set while both flags are false.
		/// </summary>
		private string _sralo;
		private bool _usamone;
		private bool _monenot;
		private string _smone;
		private bool _usauhab;
		private bool _uhabnot;
		private string _suhab;
		private bool _usacont;
		private bool _contnot;
		private string _scont;
		private bool _usanaci;
		private bool _nacinot;
		private string _snaci;
		private bool _eliminado;


		public Expresion() {}
		/// <summary>
		/// Twenty positional parameters, eleven of them bool, are assigned through the setters in
		/// declaration order. Because each triple repeats bool, bool, string, swapping two triples
		/// or the two bools within one compiles without error and stores the values under the wrong
		/// names. Named arguments make the mapping visible.
		/// </summary>
		public Expresion(int id_expre, string nombre_expr, short ktegoria, int id_noex, bool usaralo, bool ralonot, string sralo, bool usamone, bool monenot, string smone, bool usauhab, bool uhabnot, string suhab, bool usacont, bool contnot, string scont, bool usanaci, bool nacinot, string snaci, bool eliminado)
		{
			this.id_expre = id_expre;
			this.nombre_expr = nombre_expr;
			this.ktegoria = ktegoria;
			this.id_noex = id_noex;
			this.usaralo = usaralo;
			this.ralonot = ralonot;
			this.sralo = sralo;
			this.usamone = usamone;
			this.monenot = monenot;
			this.smone = smone;
			this.usauhab = usauhab;
			this.uhabnot = uhabnot;
			this.suhab = suhab;
			this.usacont = usacont;
			this.contnot = contnot;
			this.scont = scont;
			this.usanaci = usanaci;
			this.nacinot = nacinot;
			this.snaci = snaci;
			this.eliminado = eliminado;
		}
		
		
		//Propiedades
        public int id_expre
        {
            get
            {
                return _id_expre;
            }
            set
            {
                _id_expre = value;
            }
        }
        public string nombre_expr
        {
            get
            {
                return _nombre_expr;
            }
            set
            {
                _nombre_expr = value;
            }
        }
        public short ktegoria
        {
            get
            {
                return _ktegoria;
            }
            set
            {
                _ktegoria = value;
            }
        }
        public int id_noex
        {
            get
            {
                return _id_noex;
            }
            set
            {
                _id_noex = value;
            }
        }
        public bool usaralo
        {
            get
            {
                return _usaralo;
            }
            set
            {
                _usaralo = value;
            }
        }
        public bool ralonot
        {
            get
            {
                return _ralonot;
            }
            set
            {
                _ralonot = value;
            }
        }
        public string sralo
        {
            get
            {
                return _sralo;
            }
            set
            {
                _sralo = value;
            }
        }
        public bool usamone
        {
            get
            {
                return _usamone;
            }
            set
            {
                _usamone = value;
            }
        }
        public bool monenot
        {
            get
            {
                return _monenot;
            }
            set
            {
                _monenot = value;
            }
        }
        public string smone
        {
            get
            {
                return _smone;
            }
            set
            {
                _smone = value;
            }
        }
        public bool usauhab
        {
            get
            {
                return _usauhab;
            }
            set
            {
                _usauhab = value;
            }
        }
        public bool uhabnot
        {
            get
            {
                return _uhabnot;
            }
            set
            {
                _uhabnot = value;
            }
        }
        public string suhab
        {
            get
            {
                return _suhab;
            }
            set
            {
                _suhab = value;
            }
        }
        public bool usacont
        {
            get
            {
                return _usacont;
            }
            set
            {
                _usacont = value;
            }
        }
        public bool contnot
        {
            get
            {
                return _contnot;
            }
            set
            {
                _contnot = value;
            }
        }
        public string scont
        {
            get
            {
                return _scont;
            }
            set
            {
                _scont = value;
            }
        }
        public bool usanaci
        {
            get
            {
                return _usanaci;
            }
            set
            {
                _usanaci = value;
            }
        }
        public bool nacinot
        {
            get
            {
                return _nacinot;
            }
            set
            {
                _nacinot = value;
            }
        }
        public string snaci
        {
            get
            {
                return _snaci;
            }
            set
            {
                _snaci = value;
            }
        }
        public bool eliminado
        {
            get
            {
                return _eliminado;
            }
            set
            {
                _eliminado = value;
            }
        }

	}
}
