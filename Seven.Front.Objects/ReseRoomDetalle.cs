namespace Seven.Front.Objects
{
    /// <summary>
    /// A room link. It ties a room, id_habi, to an element, id_elem, whose kind is given by tipo.
    /// </summary>
    public class ReseRoomDetalle
    {

        #region ReseRoomDetalle
        //tipo	int
        private int _tipo;
        public int tipo
        {
            get { return _tipo; }
            set { this._tipo = value; }
        }
        
        /// <summary>
        /// Obtiene o establece id_elem
        /// </summary>
        private int _id_elem;
        public int id_elem
        {
            get { return _id_elem; }
            set { this._id_elem = value; }
        }

        private int _id_habi;
        public int id_habi
        {
            get { return _id_habi; }
            set { this._id_habi = value; }
        }

        //Constructor por defecto de la clase ReseRoomDetalle
        public ReseRoomDetalle() { }

        //Constructor de la clase ReseRoomDetalle
        public ReseRoomDetalle(int tipo, int id_elem, int id_habi)
        {
            this.tipo = tipo;
            this.id_elem = id_elem;
            this.id_habi = id_habi;
        }
        #endregion
    }
}
