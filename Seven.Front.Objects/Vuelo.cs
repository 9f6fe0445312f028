/*
 * Holds one record of eight values as plain properties. Each value is stored and returned without
 * validation, either one at a time or through the constructor.
 */
namespace Seven.Front.Objects
{
    public class Vuelo
    {
        /// <summary>
        /// id_vuel is a short, so it holds only -32768 to 32767. Putting an int key into it needs
        /// an explicit cast, which wraps silently in an unchecked context.
        /// </summary>
        private short _id_vuel;
        private string _vuelo;
        private bool _llegada;
        private string _lugar;
        /// <summary>
        /// hora and dia_sem are plain strings; nothing here parses them or checks their format.
        /// </summary>
        private string _hora;
        private string _dia_sem;
        private string _aeropuerto;
        /// <summary>
        /// eliminado is just a stored flag and changes none of the other values.
        /// </summary>
        private bool _eliminado;
        public Vuelo() { }
        public Vuelo(short id_vuel, string vuelo, bool llegada, string lugar, string hora, string dia_sem, string aeropuerto, bool eliminado)
        {
            this.id_vuel = id_vuel;
            this.vuelo = vuelo;
            this.llegada = llegada;
            this.lugar = lugar;
            this.hora = hora;
            this.dia_sem = dia_sem;
            this.aeropuerto = aeropuerto;
            this.eliminado = eliminado;
        }
        public short id_vuel
        {
            get { return this._id_vuel; }
            set { this._id_vuel = value;}
        }
        public string vuelo
        {
            get { return this._vuelo; }
            set { this._vuelo = value; }
        }
        public bool llegada
        {
            get { return this._llegada; }
            set { this._llegada = value; }
        }
        public string lugar
        {
            get { return this._lugar; }
            set { this._lugar = value; }
        }
        public string hora
        {
            get { return this._hora; }
            set { this._hora = value; }
        }
        public string dia_sem
        {
            get { return this._dia_sem; }
            set { this._dia_sem = value; }
        }
        public string aeropuerto
        {
            get { return this._aeropuerto; }
            set { this._aeropuerto = value; }
        }
        public bool eliminado
        {
            get { return this._eliminado; }
            set { this._eliminado = value; }
        }
    }
}
