/*
 * Static data-access methods for ServFact records (their currency prices, the taxes on each price
 * and their discounts) and for rooms (HOTEHABI), room characteristics and room types. Read methods
 * open a connection built from Configuracion.CONEXION_MAIN(iden.U), run one stored procedure or
 * query, fill a DataTable with its rows and close the connection. Write methods first ask
 * Seguridad.VerficarPermiso for the caller's right. Only a result of 1 lets them open a connection
 * and a transaction, look up codes and descriptions for the audit text, run the matching WFDKS_Put
 * procedure and write an entry through External.PutSevenManLogSheet on the same transaction before
 * committing. A failure rolls back and rethrows, and a result of 0 leaves an error message in
 * Memoria.Error instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        /// <summary>
        /// Runs WFDKS_Get_ServFactMonedasImpuestos for one IdPre0 and returns every row it yields;
        /// no matching rows gives an empty table, not an error.
        /// </summary>
        public static DataTable GetServFactMonedasImpuesto(int IdPre0, Identidad iden)
		{
			try
			{
				DataTable tabla = new DataTable();
                // The connection string is chosen per call from iden.U, so each read and write
                // goes to the database configured for that identity.
                SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand c = new SqlCommand("EXEC [WFDKS_Get_ServFactMonedasImpuestos] @IdPre0");

                c.Parameters.Add("@IdPre0", SqlDbType.Int).Value = IdPre0;

				SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = c;
                c.Connection = _Con;
				// Opening the connection before Fill makes the adapter leave it open afterwards,
				// which is why the explicit Close follows.
				_Con.Open();
				da.Fill(tabla);
				_Con.Close();

                return tabla;
			}
			catch
			{
				// A bare throw rethrows the same exception object with its original stack trace,
				// so callers see exactly what SqlClient raised.
				throw;
			}
		}

        /// <summary>
        /// Runs WFDKS_Get_ServiciosFacturacionDescuentos for one IdCon0 and returns its rows in the
        /// same open, fill, close sequence as the other readers.
        /// </summary>
        public static DataTable GetServFactDescuento(int IdCon0, Identidad iden)
		{
			try
			{
				DataTable tabla = new DataTable();
                SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand c = new SqlCommand("EXEC [WFDKS_Get_ServiciosFacturacionDescuentos] @IdCon0");

                c.Parameters.Add("@IdCon0", SqlDbType.Int).Value = IdCon0;

				SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = c;
                c.Connection = _Con;
				_Con.Open();
				da.Fill(tabla);
				_Con.Close();

                return tabla;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Creates, edits or flags a ServFact record inside one transaction and returns the Id
        /// column of the first row the Put procedure yields.
        /// </summary>
        public static Int32 PutServFact(ServFact elemento, Identidad iden)
		{
		    try
		    {			    
				// The permission is checked before any connection opens. Only 1 proceeds and 0
				// sets Memoria.Error; any other value does neither, and the method returns r
				// unchanged.
				int _PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101012_SERVICIOS_EXTRA);
                // r keeps this starting value unless the write and commit complete, so callers can
                // tell a denied call from a saved one by comparing against it.
                Int32 r = -2147483647;
				if(_PermisoEdicion == 1)
				{
                    try
                    {
                        SqlTransaction sqlTran;
                        SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        _Con.Open();
                        // While this local transaction is pending, SqlClient rejects any command
                        // on _Con whose Transaction property is unset, so every command below
                        // assigns sqlTran.
                        sqlTran = _Con.BeginTransaction();

		                try
		                {			                
			                DataTable tabla = new DataTable();
			                SqlCommand c = new SqlCommand("EXEC [WFDKS_Put_ServiciosFacturacion] @id_con0, @id_con1, @cod_con0, @desc_con0, @cargo, @eliminado");

			                c.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento.id_con0;
			                c.Parameters.Add("@id_con1", SqlDbType.Int).Value = elemento.id_con1;
			                // The Char sizes of 12 and 30 bound what SqlClient sends for cod_con0
			                // and desc_con0.
			                c.Parameters.Add("@cod_con0", SqlDbType.Char, 12).Value = elemento.cod_con0;
			                c.Parameters.Add("@desc_con0", SqlDbType.Char, 30).Value = elemento.desc_con0;
			                c.Parameters.Add("@cargo", SqlDbType.Bit).Value = elemento.cargo;
			                c.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

							c.Connection = _Con;
							c.Transaction = sqlTran;
                            // Fill is used rather than ExecuteNonQuery because the procedure
                            // returns a row carrying the new or existing Id.
                            new SqlDataAdapter() { SelectCommand = c }.Fill(tabla);
			                // An empty result makes Rows[0] throw, and a null Id becomes an empty
			                // string that Int32.Parse rejects; either way the inner catch rolls
			                // back.
			                r = Int32.Parse(tabla.Rows[0]["Id"].ToString());

                            // eliminado takes precedence over the id. For example, id_con0 0 with
                            // eliminado false gives "Crear", and id_con0 7 with eliminado true
                            // gives "Eliminar / Recuperar".
                            string Modo = (elemento.eliminado) ? "Eliminar / Recuperar" : ((elemento.id_con0 == 0) ? "Crear" : "Editar");
                            // The log row is written on the same connection and transaction, so it
                            // commits or rolls back together with the record.
                            External.PutSevenManLogSheet(Parametros.O101012_SERVICIOS_EXTRA, Modo + " Servicios de Facturación [" + elemento.cod_con0 + ", " + elemento.desc_con0 + "%]", _Con, sqlTran, iden);
			                
			                // The commit comes only after both the Put and the log succeed.
			                sqlTran.Commit();
			                _Con.Close();
		                }		
						catch
						{
							// The rollback comes first, then the connection closes, and the
							// exception propagates, so the caller never receives r on failure.
							sqlTran.Rollback();
							_Con.Close();
							throw;
						}

                    }
                    catch
                    {
                        throw;
                    }
				}
				else if(_PermisoEdicion == 0)
				{
                    // No exception is thrown here; callers must read Memoria.Error and see that
                    // the return value is still the starting value.
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
				}

		        return r;
		    }
		    catch
		    {
		        throw;
		    }
		}

        /// <summary>
        /// Saves a price for one currency on one ServFact record, using the record and currency
        /// codes only for the log text, and returns the Id row value from the Put procedure.
        /// </summary>
        public static Int32 PutServFactMoneda(ServFactMoneda elemento, Identidad iden)
		{
		    try
		    {			    
				int _PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101012_SERVICIOS_EXTRA);
                Int32 r = -2147483647;
				if(_PermisoEdicion == 1)
				{
                    try
                    {
                        SqlTransaction sqlTran;
                        SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        _Con.Open();
                        sqlTran = _Con.BeginTransaction();

		                try
		                {			                
			                DataTable tabla = new DataTable();

			                SqlDataAdapter da1 = new SqlDataAdapter();
                            // The lookups run inside the transaction before the Put. An id_con0 or
                            // id_mone with no row makes Rows[0] throw, which aborts the whole
                            // operation before anything is written.
                            SqlCommand c1 = new SqlCommand("SELECT cod_con0 FROM HOTECON0 WHERE id_con0 = @id_con0");
                            c1.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento.id_con0;
							c1.Connection = _Con;
							c1.Transaction = sqlTran;
                            da1.SelectCommand = c1;
							da1.Fill(tabla);

			                String cod_con0 = tabla.Rows[0]["cod_con0"].ToString();

			                // A fresh table is needed because Fill appends to an existing table,
			                // which would leave Rows[0] pointing at the previous lookup's row.
			                tabla = new DataTable();

			                SqlDataAdapter da2 = new SqlDataAdapter();
                            SqlCommand c2 = new SqlCommand("SELECT cod_mone FROM SICLAMON WHERE id_mone = @id_mone");
                            c2.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
							c2.Connection = _Con;
							c2.Transaction = sqlTran;
                            da2.SelectCommand = c2;
							da2.Fill(tabla);

			                String cod_mone = tabla.Rows[0]["cod_mone"].ToString();

			                tabla = new DataTable();

			                SqlCommand c = new SqlCommand("EXEC [WFDKS_Put_ServiciosFacturacionMonedas] @id_con0, @id_mone, @precio, @eliminado");

			                c.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento.id_con0;
			                c.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
			                // The price is sent as SQL money.
			                c.Parameters.Add("@precio", SqlDbType.Money).Value = elemento.precio;
			                c.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

							c.Connection = _Con;
							c.Transaction = sqlTran;
                            new SqlDataAdapter() { SelectCommand = c }.Fill(tabla);
			                r = Int32.Parse(tabla.Rows[0]["Id"].ToString());

                            string Modo = (elemento.eliminado) ? "Eliminar / Recuperar" : "Agregar / Editar";
                            // With cod_con0 "A1", cod_mone "B2" and eliminado false, the text
                            // reads "Agregar / Editar Monedas del Servicio de Facturación [A1 ->
                            // B2: " followed by precio's default string form and "]".
                            External.PutSevenManLogSheet(Parametros.O101012_SERVICIOS_EXTRA, Modo + " Monedas del Servicio de Facturación [" + cod_con0 + " -> " + cod_mone + ": " + elemento.precio + "]", _Con, sqlTran, iden);
			                
			                sqlTran.Commit();
			                _Con.Close();
		                }		
						catch
						{
							sqlTran.Rollback();
							_Con.Close();
							throw;
						}

                    }
                    catch
                    {
                        throw;
                    }
				}
				else if(_PermisoEdicion == 0)
				{
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
				}

		        return r;
		    }
		    catch
		    {
		        throw;
		    }
		}

		/// <summary>
		/// Links a tax to one HOTEPRE0 price row, or flags that link. It resolves the price row's
		/// record and currency, then the codes and the tax description, and returns 1 once
		/// committed.
		/// </summary>
		public static Int32 PutServFactMonedasImpuesto(ServFactMoneImpuesto elemento, Identidad iden)
		{
		    try
		    {			    
				int _PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101012_SERVICIOS_EXTRA);
                Int32 r = -2147483647;
				if(_PermisoEdicion == 1)
				{
                    try
                    {
                        SqlTransaction sqlTran;
                        SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        _Con.Open();
                        sqlTran = _Con.BeginTransaction();

		                try
		                {			                
			                DataTable tabla = new DataTable();

			                SqlDataAdapter da1 = new SqlDataAdapter();
                            // Both id_con0 and id_mone come from the HOTEPRE0 row of
                            // elemento.id_pre0, and they feed the next two lookups. A missing
                            // price row throws at Rows[0] and rolls everything back.
                            SqlCommand c1 = new SqlCommand("SELECT id_con0, id_mone FROM HOTEPRE0 WHERE id_pre0 = @id_pre0");
                            c1.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
							c1.Connection = _Con;
							c1.Transaction = sqlTran;
                            da1.SelectCommand = c1;
							da1.Fill(tabla);

			                // Int32.Parse over ToString throws on a null column, which also ends
			                // in a rollback.
			                Int32 id_con0 = Int32.Parse(tabla.Rows[0]["id_con0"].ToString());
			                Int32 id_mone = Int32.Parse(tabla.Rows[0]["id_mone"].ToString());

			                tabla = new DataTable();

			                SqlDataAdapter da2 = new SqlDataAdapter();
                            SqlCommand c2 = new SqlCommand("SELECT cod_con0 FROM HOTECON0 WHERE id_con0 = @id_con0");
                            c2.Parameters.Add("@id_con0", SqlDbType.Int).Value = id_con0;
							c2.Connection = _Con;
							c2.Transaction = sqlTran; 
                            da2.SelectCommand = c2;
							da2.Fill(tabla);

			                String cod_con0 = tabla.Rows[0]["cod_con0"].ToString();

			                tabla = new DataTable();

			                SqlDataAdapter da3 = new SqlDataAdapter();
                            SqlCommand c3 = new SqlCommand("SELECT cod_mone FROM SICLAMON WHERE id_mone = @id_mone");
                            c3.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
							c3.Connection = _Con;
							c3.Transaction = sqlTran;
                            da3.SelectCommand = c3;
							da3.Fill(tabla);

			                String cod_mone = tabla.Rows[0]["cod_mone"].ToString();

			                tabla = new DataTable();

			                SqlDataAdapter da4 = new SqlDataAdapter();
                            SqlCommand c4 = new SqlCommand("SELECT desc_impu FROM SICLAIMP WHERE id_impu = @id_impu");
                            c4.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
							c4.Connection = _Con;
							c4.Transaction = sqlTran;
                            da4.SelectCommand = c4;
							da4.Fill(tabla);

			                String desc_impu = tabla.Rows[0]["desc_impu"].ToString();

			                // The procedure's output is not read; ExecuteNonQuery only runs it.
			                SqlCommand c = new SqlCommand("EXEC [WFDKS_Put_ServFactMonedasImpuestos] @id_impu, @id_pre0, @incluido, @eliminado");

			                c.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
			                c.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
			                c.Parameters.Add("@incluido", SqlDbType.Bit).Value = elemento.incluido;
			                c.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

							c.Connection = _Con;
							c.Transaction = sqlTran;
                            c.ExecuteNonQuery();
			                
                            string Modo = (elemento.eliminado) ? "Eliminar / Recuperar" : "Agregar / Editar";
                            External.PutSevenManLogSheet(Parametros.O101012_SERVICIOS_EXTRA, Modo + " Impuestos de la Moneda del Servicio de Facturación [" + cod_con0 + " - " + cod_mone + " -> " + desc_impu + "]", _Con, sqlTran, iden);
			
			                sqlTran.Commit();
			                _Con.Close();

							// r becomes 1 only after the commit and close, so 1 means the link and
							// its log entry were both stored.
							r = 1;
		                }		
						catch
						{
							sqlTran.Rollback();
							_Con.Close();
							throw;
						}

                    }
                    catch
                    {
                        throw;
                    }
				}
				else if(_PermisoEdicion == 0)
				{
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
				}

		        return r;
		    }
		    catch
		    {
		        throw;
		    }
		}

		/// <summary>
		/// Adds or flags a discount on a ServFact record, passing LangCode through to the
		/// procedure, and returns 1 once committed.
		/// </summary>
		public static Int32 PutServFactDescuento(ServFactDescuento elemento, String LangCode, Identidad iden)
		{
		    try
		    {			    
				int _PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101012_SERVICIOS_EXTRA);
                Int32 r = -2147483647;
				if(_PermisoEdicion == 1)
				{
                    try
                    {
                        SqlTransaction sqlTran;
                        SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        _Con.Open();
                        sqlTran = _Con.BeginTransaction();

		                try
		                {			                
			                DataTable tabla = new DataTable();

			                SqlDataAdapter da2 = new SqlDataAdapter();
                            // A missing HOTECON0 or HOTEDESC row makes Rows[0] throw and rolls the
                            // transaction back before the Put runs.
                            SqlCommand c2 = new SqlCommand("SELECT cod_con0 FROM HOTECON0 WHERE id_con0 = @id_con0");
                            c2.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento.id_con0;
							c2.Connection = _Con;
							c2.Transaction = sqlTran; 
                            da2.SelectCommand = c2;
							da2.Fill(tabla);

			                String cod_con0 = tabla.Rows[0]["cod_con0"].ToString();

			                tabla = new DataTable();

			                SqlDataAdapter da3 = new SqlDataAdapter();
                            SqlCommand c3 = new SqlCommand("SELECT desc_dcto FROM HOTEDESC WHERE id_dcto = @id_dcto");
                            c3.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
							c3.Connection = _Con;
							c3.Transaction = sqlTran;
                            da3.SelectCommand = c3;
							da3.Fill(tabla);

			                String desc_dcto = tabla.Rows[0]["desc_dcto"].ToString();

			                SqlCommand c = new SqlCommand("EXEC [WFDKS_Put_ServiciosFacturacionDescuentos] @id_con0, @id_dcto, @eliminado, @LangCode");

			                c.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento.id_con0;
			                c.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
			                c.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
			                // LangCode is sent as VarChar sized 5.
			                c.Parameters.Add("@LangCode", SqlDbType.VarChar, 5).Value = LangCode;

							c.Connection = _Con;
							c.Transaction = sqlTran;
                            c.ExecuteNonQuery();

                            string Modo = (elemento.eliminado) ? "Eliminar / Recuperar" : "Agregar / Editar";
                            External.PutSevenManLogSheet(Parametros.O101012_SERVICIOS_EXTRA, Modo + " Descuentos del Servicio de Facturación [" + cod_con0 + ", " + desc_dcto + "]", _Con, sqlTran, iden);
			
			                sqlTran.Commit();
			                _Con.Close();

							r = 1;
		                }		
						catch
						{
							sqlTran.Rollback();
							_Con.Close();
							throw;
						}

                    }
                    catch
                    {
                        throw;
                    }
				}
				else if(_PermisoEdicion == 0)
				{
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
				}

		        return r;
		    }
		    catch
		    {
		        throw;
		    }
		}

        /// <summary>
        /// Returns every HOTECON0 column for rows with eliminado 0, ordered by desc_con0. It takes
        /// no filter other than the identity used to pick the connection.
        /// </summary>
        public static DataTable GetServFactCombo(Identidad iden)
		{
			try
			{
				DataTable tabla = new DataTable();
                SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand c = new SqlCommand("SELECT * FROM HOTECON0 WHERE eliminado = 0 ORDER BY desc_con0");

				SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = c;
                c.Connection = _Con;
				_Con.Open();
				da.Fill(tabla);
				_Con.Close();

                return tabla;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Returns the HOTEHABI row or rows whose id_habi equals IdHabi, with every column; an
        /// unknown id gives an empty table.
        /// </summary>
        public static DataTable GetHabitacion(Int32 IdHabi, Identidad iden)
		{	
			try
			{			
				DataTable tabla = new DataTable();
                SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U)); 
                SqlCommand c = new SqlCommand("SELECT * FROM HOTEHABI WHERE id_habi = @id_habi");	
				c.Parameters.Add("@id_habi", SqlDbType.Int).Value = IdHabi;

				SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = c;
                c.Connection = _Con;
				_Con.Open();
				da.Fill(tabla);	
				_Con.Close();
				
                return tabla;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Calls WFDKS_Get_Habitaciones with Modo, the Elementos string and elemento.eliminado; no
        /// other field of elemento is read.
        /// </summary>
        public static DataTable GetHabitaciones(Int32 Modo, Habitacion elemento, string Elementos, Identidad iden)
		{
			try
			{
				DataTable tabla = new DataTable();
                SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand c = new SqlCommand("EXEC [WFDKS_Get_Habitaciones] @Modo, @Elementos, @Eliminado");

                c.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                // Elementos is sent as VarChar sized 1000.
                c.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
				c.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;

				SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = c;
                c.Connection = _Con;
				_Con.Open();
				da.Fill(tabla);
				_Con.Close();

                return tabla;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Saves a room inside one transaction and returns the Id row value from
        /// WFDKS_Put_Habitaciones. For an existing room, changes to its number or type are kept
        /// only when the caller holds the matching extra permission; otherwise they are reverted to
        /// the values in original before saving.
        /// </summary>
        public static Int32 PutHabitaciones(Habitacion elemento, Habitacion original, Identidad iden)
		{
		    try
		    {
                // This general room permission gates the whole save; the two finer checks below
                // apply only once it is 1.
                int _PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101011_HABITACIONES);
                Int32 r = -2147483647;
				if(_PermisoEdicion == 1)
				{
                    try
                    {
                        SqlTransaction sqlTran;
                        SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        _Con.Open();
                        sqlTran = _Con.BeginTransaction();

		                try
		                {		
							String sSQL = "";		
							SqlCommand c = new SqlCommand("");
							SqlDataAdapter da = new SqlDataAdapter();
			                DataTable tabla = new DataTable();
			                
			                // An id_habi of 0 is a new room, so original is not consulted. For an
			                // existing room, original and elemento.habitacion are both
			                // dereferenced below.
			                if(elemento.id_habi != 0)
			                {
								if(!elemento.habitacion.Equals(original.habitacion))
								{
									// The variable is reused here. Because execution is already
									// inside the branch for 1, a 0 here does not reach the
									// Memoria.Error assignment at the end.
									_PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101039_HABI_MODIF_NUMERACION); 
									// Without the right, the number change is dropped silently and
									// the save continues. For example, original "101" and new
									// "102" store "101" with no numbering log entry; with the
									// right, the change is logged as "[id: 101 -> 102]" before the
									// Put.
									if(_PermisoEdicion != 1) elemento.habitacion = original.habitacion;
									else External.PutSevenManLogSheet(Parametros.O101039_HABI_MODIF_NUMERACION, "[" + elemento.id_habi + ": " + original.habitacion + " -> " + elemento.habitacion + "]", _Con, sqlTran, iden);							
								}

								if(elemento.id_thab != original.id_thab)
								{
									// The same rule applies to the type: without O101040 the old
									// id_thab is restored, and with it both type names are looked
									// up for the log.
									_PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101040_HABI_MODIF_TIPO); 
									if(_PermisoEdicion != 1) elemento.id_thab = original.id_thab;
									else 
									{
										sSQL = "SELECT tipo_hab FROM HOTETHAB WHERE id_thab = @id_thab";
										c = new SqlCommand(sSQL);
						                c.Parameters.Add("@id_thab", SqlDbType.Int).Value = original.id_thab;
										da = new SqlDataAdapter();
						                da.SelectCommand = c;
										c.Connection = _Con;
										c.Transaction = sqlTran;
										da.Fill(tabla);
										// A missing HOTETHAB row leaves the name empty instead of
										// aborting, so the log entry is still written with a blank
										// side.
										String tipo_hab_original = "";
										try
										{
											tipo_hab_original = tabla.Rows[0]["tipo_hab"].ToString();
										}
										catch
										{
										}
										// The table is reset so that the second lookup's Rows[0]
										// is its own row and not the original type's.
										tabla = new DataTable();
										
										sSQL = "SELECT tipo_hab FROM HOTETHAB WHERE id_thab = @id_thab";
										c = new SqlCommand(sSQL);
						                c.Parameters.Add("@id_thab", SqlDbType.Int).Value = elemento.id_thab;
										da = new SqlDataAdapter();
						                da.SelectCommand = c;
										c.Connection = _Con;
										c.Transaction = sqlTran;
										da.Fill(tabla);
										String tipo_hab_nuevo = "";
										try
										{
											tipo_hab_nuevo = tabla.Rows[0]["tipo_hab"].ToString();
										}
										catch
										{
										}
										External.PutSevenManLogSheet(Parametros.O101040_HABI_MODIF_TIPO, "[" + elemento.id_habi + " - " + elemento.habitacion + ": " + tipo_hab_original + " -> " + tipo_hab_nuevo + "]", _Con, sqlTran, iden);							
									}
								}						                
			                }		              			                
			                
			                // Runs after any reverts, so the stored number and type are whatever
			                // survived the permission checks above.
			                sSQL = "EXEC [WFDKS_Put_Habitaciones] @id_habi, @habitacion, @id_thab, @grupo, @id_ctgt, @eliminado";
			                c = new SqlCommand(sSQL);
			                c.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
			                c.Parameters.Add("@habitacion", SqlDbType.Char, 9).Value = elemento.habitacion;
			                c.Parameters.Add("@id_thab", SqlDbType.Int).Value = elemento.id_thab;
			                c.Parameters.Add("@grupo", SqlDbType.Char, 2).Value = elemento.grupo;
			                c.Parameters.Add("@id_ctgt", SqlDbType.Int).Value = elemento.id_ctgt;
			                c.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

							c.Connection = _Con;
							c.Transaction = sqlTran;

                            // The table may still hold a type lookup row, so it is replaced before
                            // reading the Put result.
                            tabla = new DataTable();
			                da = new SqlDataAdapter() { SelectCommand = c };
							da.Fill(tabla);
			                r = Int32.Parse(tabla.Rows[0]["Id"].ToString());

			                // Later assignments override earlier ones: id 0 gives "Crear", a
			                // non-zero id gives "Editar", and eliminado true replaces either.
			                String Modo = "Crear";
							if (elemento.id_habi != 0) Modo = "Editar";
			                if (elemento.eliminado) Modo = "Eliminar / Recuperar / Recuperar";

                            // The entry uses elemento.id_habi, so for a creation it shows 0 rather
                            // than the new Id held in r.
                            External.PutSevenManLogSheet(Parametros.O101011_HABITACIONES, Modo + " [" + elemento.id_habi + " - " + elemento.habitacion + "]", _Con, sqlTran, iden);
			                sqlTran.Commit();
			                _Con.Close();
		                }		
						catch
						{
							sqlTran.Rollback();
							_Con.Close();
							throw;
						}
                    }
                    catch
                    {
                        throw;
                    }
				}
				else if(_PermisoEdicion == 0) 
				{
                    Memoria.Error = "Usuario no autorizado para realizar la acción"; 
				}
				
		        return r;
		    }
		    catch
		    {
		        throw;
		    }
		}

        /// <summary>
        /// Runs WFDKS_Get_HabitacionesCaracteristicas for one room id and returns its rows.
        /// </summary>
        public static DataTable GetHabitacionesCaracteristicas(Int32 IdHabi, Identidad iden)
		{
			try
			{
				DataTable tabla = new DataTable();
                SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand c = new SqlCommand("EXEC [WFDKS_Get_HabitacionesCaracteristicas] @IdHabi");
				c.Parameters.Add("@IdHabi", SqlDbType.Int).Value = IdHabi;

				SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = c;
                c.Connection = _Con;
				_Con.Open();
				da.Fill(tabla);
				_Con.Close();

                return tabla;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Adds or flags one characteristic on a room and returns 1 once committed. Unlike the
        /// ServFact writers, it runs the Put first and only then looks up names for the log.
        /// </summary>
        public static Int32 PutHabitacionesCaracteristicas(HabitacionCaract elemento, Identidad iden)
		{
		    try
		    {
                int _PermisoEdicion = Seguridad.VerficarPermiso(iden.U, Parametros.O101011_HABITACIONES);
                Int32 r = -2147483647;
				if(_PermisoEdicion == 1)
				{
                    try
                    {
                        SqlTransaction sqlTran;
                        SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        _Con.Open();
                        sqlTran = _Con.BeginTransaction();

		                try
		                {			                
							SqlCommand c = new SqlCommand("EXEC [WFDKS_Put_HabitacionesCaracteristicas] @id_habi, @id_caha, @eliminado");
			                c.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
			                c.Parameters.Add("@id_caha", SqlDbType.Int).Value = elemento.id_caha;
			                c.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

							c.Connection = _Con;
							c.Transaction = sqlTran;
                            // The procedure's output is ignored; success is signalled only by r
                            // becoming 1 after the commit.
                            c.ExecuteNonQuery();			

							SqlDataAdapter da;
			                DataTable tabla = new DataTable();
							
							c = new SqlCommand("SELECT habitacion FROM HOTEHABI WHERE id_habi = @id_habi");
			                c.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
			                da = new SqlDataAdapter(); da.SelectCommand = c;
							c.Connection = _Con; c.Transaction = sqlTran;
							da.Fill(tabla);
							// A missing room row is swallowed and leaves an empty string, so the
							// log and commit still happen.
							String habitacion = ""; try { habitacion = tabla.Rows[0]["habitacion"].ToString(); } catch { }
							tabla = new DataTable();
														
							c = new SqlCommand("SELECT desc_c_hab FROM HOTECAHA WHERE id_caha = @id_caha");
			                c.Parameters.Add("@id_caha", SqlDbType.Int).Value = elemento.id_caha;
			                da = new SqlDataAdapter(); da.SelectCommand = c;
							c.Connection = _Con; c.Transaction = sqlTran;
							da.Fill(tabla);
							// A missing characteristic row is likewise swallowed; for example, the
							// log may read "[101 -> ]".
							String desc_c_hab = ""; try { desc_c_hab = tabla.Rows[0]["desc_c_hab"].ToString(); } catch { }

                            String Modo = (elemento.eliminado) ? "Eliminar / Recuperar" : "Agregar / Editar";
                            External.PutSevenManLogSheet(Parametros.O101011_HABITACIONES, Modo + " Características de Habitación [" + habitacion + " -> " + desc_c_hab + "]", _Con, sqlTran, iden);
			
			                sqlTran.Commit();
			                _Con.Close();

							r = 1;
		                }		
						catch
						{
							sqlTran.Rollback();
							_Con.Close();
							throw;
						}

                    }
                    catch
                    {
                        throw;
                    }
				}
				else if(_PermisoEdicion == 0) 
				{
                    Memoria.Error = "Usuario no autorizado para realizar la acción"; 
				}
				
		        return r;
		    }
		    catch
		    {
		        throw;
		    }
		}

        /// <summary>
        /// Calls WFDKS_Get_TipoHabitaciones with the same Modo, Elementos and Eliminado parameters
        /// as GetHabitaciones; only elemento.eliminado is read from elemento.
        /// </summary>
        public static DataTable GetTipoHabitaciones(Int32 Modo, TipoHabitacion elemento, string Elementos, Identidad iden)
		{
			try
			{
				DataTable tabla = new DataTable();
                SqlConnection _Con = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand c = new SqlCommand("EXEC [WFDKS_Get_TipoHabitaciones] @Modo, @Elementos, @Eliminado");

                c.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                c.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
				c.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;

				SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = c;
                c.Connection = _Con;
				_Con.Open();
				da.Fill(tabla);
				_Con.Close();

                return tabla;
			}
			catch
			{
				throw;
			}
		}

    }
}
