/*
 * Holds one record as six get/set properties over private fields: an int id, two strings and three
 * bools, with no logic. It can be created empty, or with all six values in field order.
 */
namespace Seven.Front.Objects
{
    public class EstadisticaComposicion
    {
        #region Private variables

        private int _id_clist;
        private string _titulo;
        private string _report;
        private bool _cierre;
        private bool _bmulti;
        private bool _eliminado;

        #endregion

        #region Constructors

        /// <summary>
        /// An empty instance has null titulo and report, and all bools false.
        /// </summary>
        public EstadisticaComposicion() { }

        /// <summary>
        /// The last three parameters are consecutive bools, so swapping them compiles. They share
        /// names and types with the closing three properties of EstadisticaCategoria.
        /// </summary>
        public EstadisticaComposicion(int id_clist, string titulo, string report, bool cierre, bool bmulti, bool eliminado)
        {
            this.id_clist = id_clist;
            this.titulo = titulo;
            this.report = report;
            this.cierre = cierre;
            this.bmulti = bmulti;
            this.eliminado = eliminado;

        }
        #endregion

        #region Public Properties

        public int id_clist
        {
            get { return _id_clist; }
            set { _id_clist = value; }
        }


        public string titulo
        {
            get { return _titulo; }
            set { _titulo = value; }
        }


        public string report
        {
            get { return _report; }
            set { _report = value; }
        }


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
