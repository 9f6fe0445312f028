/*
 * Holds eleven settings as mutable properties: an int Modo, two DateTime values, int ids for naci,
 * cont, vuelsal and grup, the strings piso and referencia, and the bools cardex and
 * incl_info_rese. Its layout matches LLSLlegada up to cardex, with id_vuelsal in place of
 * id_vuelent and a single final bool. It shares no base type with that class, so an instance of
 * one cannot be passed where the other is expected.
 */
using System;

// ---------------------------------------------------------------------
// Filtro para Listado de 'Salidas'

namespace Seven.Front.Objects
{
    /// <summary>
    /// Reference type; no Equals override, so equal settings do not make two instances equal.
    /// </summary>
    public class LLSSalida
    {
        /// <summary>
        /// Leaves the ints at 0, the dates at DateTime.MinValue, the strings null and both bools
        /// false.
        /// </summary>
        public LLSSalida() { }

        /// <summary>
        /// Eleven positional parameters. The adjacent int ids and the two trailing bools can be
        /// swapped without a compile error.
        /// </summary>
        public LLSSalida(int Modo,
                         DateTime fecha_ent,
	                     DateTime fecha_sal,
	                     int      id_naci,
	                     int      id_cont,
	                     int      id_vuelsal,
	                     string   piso,
	                     int      id_grup,
	                     string   referencia,
	                     bool     cardex,
	                     bool     incl_info_rese)
        {
            // this. selects the property that the same-named parameter hides.
            this.Modo = Modo;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.id_naci = id_naci;
            this.id_cont = id_cont;
            this.id_vuelsal = id_vuelsal;
            this.piso = piso;
            this.id_grup = id_grup;
            // referencia is stored as passed, null included.
            this.referencia = referencia;
            this.cardex = cardex;
            this.incl_info_rese = incl_info_rese;
        }

        #region Variables privadas

        /// <summary>
        /// Backing fields in constructor order.
        /// </summary>
        private int _Modo;
        private DateTime _fecha_ent;
        private DateTime _fecha_sal;
        private int _id_naci;
        private int _id_cont;
        private int _id_vuelsal;
        private string _piso;
        private int _id_grup;
        private string _referencia;
        private bool _cardex;
        private bool _incl_info_rese;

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
        public int id_vuelsal
        {
            set { _id_vuelsal = value; }
            get { return _id_vuelsal; }
        }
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
        /// <summary>
        /// Plain bool property; false unless set.
        /// </summary>
        public bool incl_info_rese
        {
            set { _incl_info_rese = value; }
            get { return _incl_info_rese; }
        }

        #endregion
    }
}
