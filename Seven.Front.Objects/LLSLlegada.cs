/*
 * Holds thirteen settings as mutable properties: an int Modo, two DateTime values, four int ids,
 * two strings and four bools. Unlike the Fil_/vFil_ classes, no Boolean says whether a value
 * applies, so every property always holds some value, even if only its default. Settings come in
 * through the positional constructor, which writes each one through its property, or are set
 * individually after the empty constructor.
 */
using System;

// ---------------------------------------------------------------------
// Filtro para Listado de 'Llegadas' a la fecha

namespace Seven.Front.Objects
{
    /// <summary>
    /// Reference type with no Equals override, so sharing an instance shares its changes and
    /// equality is by reference.
    /// </summary>
    public class LLSLlegada
    {
        /// <summary>
        /// Leaves Modo and the ids at 0, the dates at DateTime.MinValue, piso and referencia null,
        /// and the bools false.
        /// </summary>
        public LLSLlegada() { }

        /// <summary>
        /// The four int ids sit next to each other, as do the four bools at the end. Passing them
        /// out of order compiles and stores values in the wrong properties.
        /// </summary>
        public LLSLlegada(int     Modo,
                         DateTime fecha_ent,
	                     DateTime fecha_sal,
	                     int      id_naci,
	                     int      id_cont,
	                     int      id_vuelent,
	                     string   piso,
	                     int      id_grup,
	                     string   referencia,
	                     bool     cardex,
	                     bool     todos_nombres,
	                     bool     incl_clie_no_hab,
                         bool     incl_aloj)
        {
            // Modo accepts any int; no set of allowed values is checked.
            this.Modo = Modo;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.id_naci = id_naci;
            this.id_cont = id_cont;
            this.id_vuelent = id_vuelent;
            // Strings are stored as passed: null, empty or padded values are kept without
            // trimming.
            this.piso = piso;
            this.id_grup = id_grup;
            this.referencia = referencia;
            this.cardex = cardex;
            this.todos_nombres = todos_nombres;
            this.incl_clie_no_hab = incl_clie_no_hab;
            this.incl_aloj = incl_aloj;
        }

        #region Variables privadas

        /// <summary>
        /// One backing field per setting, reached only through the matching property.
        /// </summary>
        private int _Modo;
        private DateTime _fecha_ent;
        private DateTime _fecha_sal;
        private int _id_naci;
        private int _id_cont;
        private int _id_vuelent;
        private string _piso;
        private int _id_grup;
        private string _referencia;
        private bool _cardex;
        private bool _todos_nombres;
        private bool _incl_clie_no_hab;
        private bool _incl_aloj;

        #endregion

        #region Propiedades

        public int Modo
        {
            set { _Modo = value; }
            get { return _Modo; }
        }
        public DateTime fecha_ent
        {
            set { _fecha_ent = value; }
            get { return _fecha_ent; }
        }
        public DateTime fecha_sal
        {
            set { _fecha_sal = value; }
            get { return _fecha_sal; }
        }
        public int id_naci
        {
            set { _id_naci = value; }
            get { return _id_naci; }
        }
        public int id_cont
        {
            set { _id_cont = value; }
            get { return _id_cont; }
        }
        public int id_vuelent
        {
            set { _id_vuelent = value; }
            get { return _id_vuelent; }
        }
        /// <summary>
        /// Can return null when the empty constructor was used and piso was never set.
        /// </summary>
        public string piso
        {
            set { _piso = value; }
            get { return _piso; }
        }
        public int id_grup
        {
            set { _id_grup = value; }
            get { return _id_grup; }
        }
        public string referencia
        {
            set { _referencia = value; }
            get { return _referencia; }
        }
        public bool cardex
        {
            set { _cardex = value; }
            get { return _cardex; }
        }
        public bool todos_nombres
        {
            set { _todos_nombres = value; }
            get { return _todos_nombres; }
        }
        public bool incl_clie_no_hab
        {
            set { _incl_clie_no_hab = value; }
            get { return _incl_clie_no_hab; }
        }
        /// <summary>
        /// Last of the four plain bool properties; each defaults to false.
        /// </summary>
        public bool incl_aloj
        {
            set { _incl_aloj = value; }
            get { return _incl_aloj; }
        }

        #endregion
    }
}
