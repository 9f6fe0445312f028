/*
 * Holds four int ids and an eliminado flag in private fields behind public get/set properties; the
 * class does no validation, and each value can be changed at any time after construction.
 */
namespace Seven.Front.Settings.Objects
{
    public class ConProdMoneda
    {
        #region Variables
        private int _id_mone;
        /// <summary>
        /// Same name and int type as ConProd.id_con1, though nothing here checks that a matching
        /// ConProd exists.
        /// </summary>
        private int _id_con1;
        private int _id_cuentacc;
        private int _id_cuenta;
        private bool _eliminado;
        #endregion

        #region Constructor
        public ConProdMoneda(){}
        public ConProdMoneda(int id_mone, int id_con1, int id_cuentacc, int id_cuenta, bool eliminado)
        {
            this.id_mone = id_mone;
            this.id_con1 = id_con1;
            this.id_cuentacc = id_cuentacc;
            this.id_cuenta = id_cuenta;
            this.eliminado = eliminado;
        }
        #endregion
        
        #region Getters
        public int id_mone{get {return _id_mone;} set {_id_mone = value;}}
        public int id_con1{get {return _id_con1;} set {_id_con1 = value;}}
        public int id_cuentacc{get {return _id_cuentacc;} set {_id_cuentacc = value;}}
        public int id_cuenta{get {return _id_cuenta;} set {_id_cuenta = value;}}
        public bool eliminado { get { return _eliminado; } set { _eliminado = value; } }
        #endregion
    }
}
