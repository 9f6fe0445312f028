/*
 * Holds one record of seven values as plain properties: four ints, a string and two bools. Each
 * value is stored and returned without checks and can be set one by one or all at once through the
 * constructor.
 */
namespace Seven.Front.Objects
{
    public class RoomingHuesped
    {
        private int _id_roon;
        private int _id_rool;
        private string _nombre;
        private bool _adulto;
        private int _id_naci;
        private int _id_cardex;
        /// <summary>
        /// eliminado is only a stored bool. Setting it to true removes nothing and leaves every
        /// other value in place.
        /// </summary>
        private bool _eliminado;
        public RoomingHuesped() { }
        /// <summary>
        /// Assigns in parameter order. id_roon and id_rool are adjacent ints, so swapping them at a
        /// call site compiles and stores each value in the other's place.
        /// </summary>
        public RoomingHuesped(int id_roon, int id_rool, string nombre, bool adulto, int id_naci, int id_cardex, bool eliminado)
        {
            this.id_roon = id_roon;
            this.id_rool = id_rool;
            this.nombre = nombre;
            this.adulto = adulto;
            this.id_naci = id_naci;
            this.id_cardex = id_cardex;
            this.eliminado = eliminado;
        }
        public int id_roon
        {
            get { return this._id_roon; }
            set { this._id_roon = value; }
        }
        public int id_rool
        {
            get { return this._id_rool; }
            set { this._id_rool = value; }
        }
        public string nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; }
        }
        public bool adulto
        {
            get { return this._adulto; }
            set { this._adulto = value; }
        }
        public int id_naci
        {
            get { return this._id_naci; }
            set { this._id_naci = value; }
        }
        public int id_cardex
        {
            get { return this._id_cardex; }
            set { this._id_cardex = value; }
        }
        public bool eliminado
        {
            get { return this._eliminado; }
            set { this._eliminado = value; }
        }
    }
}
