/*
 * Stores one record of three int ids, id_naid, id_naci and id_lang, plus an eliminado flag, in
 * private fields behind public get/set properties, with no checks between the ids.
 */
namespace Seven.Front.Settings.Objects
{
    public class NacionalidadIdioma
    {
        #region Variables
        private int _id_naid;
        /// <summary>
        /// Shares the name and int type of id_naci in Perfil and Contrato, but no link to them is
        /// made here.
        /// </summary>
        private int _id_naci;
        private int _id_lang;
        private bool _eliminado;
        #endregion

        #region Constructor
        public NacionalidadIdioma(){}
        public NacionalidadIdioma(int id_naid, int id_naci, int id_lang, bool eliminado)
        {
            this.id_naid = id_naid;
            this.id_naci = id_naci;
            this.id_lang = id_lang;
            this.eliminado = eliminado;
        }
        #endregion

        #region Getters
        public int id_naid { get { return _id_naid; } set { _id_naid = value; } }
        public int id_naci { get { return _id_naci; } set { _id_naci = value; } }
        public int id_lang { get { return _id_lang; } set { _id_lang = value; } }
        public bool eliminado { get { return _eliminado; } set { _eliminado = value; } }
        #endregion
    }
}
