/*
 * Holds one record of three ids and a bool flag as plain get/set properties, with no logic.
 */
namespace Seven.Front.Objects
{
    public class DistribucionCamarera
    {
        #region Private variables

        private int _id_raca;
        /// <summary>
        /// id_cama is a short, unlike the int ids beside it, so it holds only -32768 to 32767. An
        /// int needs an explicit cast to be stored here, and in an unchecked context a value
        /// outside that range wraps without error.
        /// </summary>
        private short _id_cama;
        private int _id_rango;
        private bool _eliminado;

        #endregion

        #region Constructors

        public DistribucionCamarera() { }

        public DistribucionCamarera(int id_raca, short id_cama, int id_rango, bool eliminado)
        {
            this.id_raca = id_raca;
            this.id_cama = id_cama;
            this.id_rango = id_rango;
            this.eliminado = eliminado;

        }
        #endregion

        #region Public Properties

        public int id_raca
        {
            get { return _id_raca; }
            set { _id_raca = value; }
        }


        public short id_cama
        {
            get { return _id_cama; }
            set { _id_cama = value; }
        }


        public int id_rango
        {
            get { return _id_rango; }
            set { _id_rango = value; }
        }


        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }


        #endregion
    }
}
