/*
 * Shows the entries of one folder of the zip listing as rows of a ListView, and can also return
 * just their names. Listar clears the rows and calls Populate, which takes ZipData entries from
 * Explorer.zipFileList and turns each into a row through AddListItem, while Feedback reports
 * progress. GetFiles runs the same path in names-only mode: it swaps dirAtual and sets sóListar so
 * that AddListItem collects names into listagem instead of adding rows. Pare sets a flag that
 * Populate checks before each entry. Column clicks switch the sort order and install a
 * ListViewItemComparer.
 */
using System ;
using System.Collections ;
using System.Windows.Forms ;
using MyLib ;


namespace FenroTec
{
	/// <summary>
	/// Summary description for ShellListView.
	/// </summary>
	public class ShellListViewb : System.Windows.Forms.ListView
	{
		/// <summary>
		/// Folder that Listar shows; GetFiles replaces it for one call and puts it back in its
		/// finally block.
		/// </summary>
		private string dirAtual ;
		internal string zipFile ;
		
		public Label lblFileNumber ;
		public Button btDelete ;
		public Button btRestore ;

		/// <summary>
		/// Last clicked column and its order; Listar turns sorting off while adding rows and then
		/// applies OrdemOrdenação again.
		/// </summary>
		private int ColOrdenação ;
		private SortOrder OrdemOrdenação ;
		/// <summary>
		/// Reset to false when Listar or GetFiles starts, so Pare only stops a listing already
		/// running, reached through the DoEvents call in Feedback.
		/// </summary>
		private bool pare ;
		private Ocupado ocupado ;

		/// <summary>
		/// True once Feedback has ended the first batch update of the current listing; Populate
		/// clears it.
		/// </summary>
		private bool jáMostrou = false ;

		/// <summary>
		/// Starts at DateTime's default value, so the first Feedback call after construction always
		/// updates the label.
		/// </summary>
		private DateTime HoraÚltimoFeedBack ;

		/// <summary>
		/// When true, AddListItem stores entry names in listagem and adds no rows.
		/// </summary>
		private bool sóListar ;
		private MyStringList listagem ;

		public string Folder{ get { return dirAtual ; } set { dirAtual = value ; } }

		public ShellListViewb()
		{
			try
			{
				KeyDown += new KeyEventHandler(_KeyDown) ;
				ColumnClick += new ColumnClickEventHandler(_ColumnClick) ;

				LargeImageList = SmallImageList ;
				ocupado = new Ocupado(this) ;
			}
			catch(Exception e){  Util.TrataErro("21-RT:"+e.ToString()) ;}
		}

		public void Pare()
		{
			pare = true ;
		}

		// Lista o diretório desejado
		public void Listar()
		{
			try
			{
				pare = false ;
				// Paired with reset in the finally block, so a failed listing still clears the
				// busy state.
				ocupado.set() ;
				try
				{
					Explorer.showVersions = false ;
						
					pare = false ;

					// Desativa ordenação enquanto estiver inserindo items.
					this.Sorting = SortOrder.None ;
					// In names-only mode the shown items and buttons stay as they are and nothing is
					// added to Items, so no batch update is begun, yet EndUpdate still runs in finally.
					if( !sóListar ) this.Items.Clear() ;
					if( !sóListar ) BeginUpdate() ;

					Populate(dirAtual) ;
				
					if( btDelete != null && !sóListar ) btDelete.Enabled = false ;
					if( btRestore != null && !sóListar ) btRestore.Enabled = false ;
				}
				finally
				{
					ocupado.reset() ;
					EndUpdate() ;
				}

				// Runs after the finally block, so the final count replaces the "n of total" text
				// Feedback may have written.
				lblFileNumber.Text = this.Items.Count.ToString() + " file" + Util.Plural(this.Items.Count) ;

				// Ordena e torna a inserir.
				pare = false ;
				// Setting Sorting again sorts the rows with the current ListViewItemSorter.
				this.Sorting = OrdemOrdenação ;
			}
			catch(Exception e){  Util.TrataErro("22-RT:"+e.ToString()) ;}
		}

		// Pega nomes dos arquivos.
		public MyStringList GetFiles(string dir)
		{
			try
			{
				pare = false ;
				// A new list on each call; Populate sets it to null when GetFiles throws, and that
				// null is what this method returns.
				listagem = new MyStringList() ;

				string dirAux = dirAtual ;
				dirAtual = dir ;
				sóListar = true ;

				try
				{
					Listar() ;
				}
				finally
				{
					sóListar = false ;
					dirAtual = dirAux ;
				}

				// Shown rows, buttons and the label's source count are left as they were, since
				// names-only mode adds no items.
				return listagem ;
			}
			catch(Exception e){  Util.TrataErro("23-RT:"+e.ToString()) ;return null ;}
		}


		// Lista diretório em control de list view.
		private void Populate(string dir)
		{
		  try
		  {
			jáMostrou = false ;

			int n = 0 ;

			try
			{
				ArrayList list = Explorer.zipFileList.GetFiles(dir) ;
				// A null list ends the listing with no rows.
				if( list == null ) return ;

				// Mostra todas as entradas
				// Coloca casa uma nos items da lista.
				foreach( ZipData zd in list )
				{
					// Checked before each entry, so entries after a Pare call are not added.
					if( pare ) break ;
					AddListItem(dir,zd) ;
					
					++n ;
					Feedback(n,list.Count) ;
				}
			}
			// GetFiles answers null when the listing fails.
			catch( Exception e){	Util.TrataErro(e.ToString()) ; listagem = null ;}
		  }
		  catch(Exception e){  Util.TrataErro("28-RT:"+e.ToString()) ;}
		}

		// Adiciona link na lista.
		private void AddListItem(string dir, ZipData zd)
		{
		 try
		 {
			if( sóListar )
			{
				// Stores the full entry name as given, not only the file-name part shown in rows.
				if( listagem != null ) listagem.Add(zd.name) ;
				return ;
			}
						 
			// The lower-cased extension picks the row's icon.
			string temp = Util.GetExtSemPonto(zd.name).ToLower() ;

			string arq = System.IO.Path.GetFileName(zd.name);

			ListViewItem itm = new ListViewItem(arq);
			itm.ImageIndex = GetIcon.ExtIcon(temp, SmallImageList);

			// Criptografado, data, tamanho.
			if( zd.isEncrypted ) itm.SubItems.Add("*") ;
			else itm.SubItems.Add("") ;

			itm.SubItems.Add(zd.date.ToString()) ;
			itm.SubItems.Add(zd.size.ToString()) ;
			
			itm.SubItems.Add( zd.compression.ToString() ) ;

			// ExcluirSelecionados reads index 5 back to rebuild the entry's full name.
			itm.SubItems.Add(dir) ;
			itm.SubItems.Add(dir) ;

			Items.Add(itm) ;
		  }
		  catch(Exception e){  Util.TrataErro("30-RT:"+e.ToString()) ;}
		}

		// Mostra feedback do processo.
		private void Feedback(int n, int total)
		{
		  try
		  {
			TimeSpan t = DateTime.Now - HoraÚltimoFeedBack ;
			if( t.TotalSeconds >= 1 )
			{
				lblFileNumber.Text = n.ToString() +" of "+total.ToString()+" files";
				
				// On the first report of a listing the batch update is ended so the rows so far
				// are painted, then a new batch begins; later reports only pump messages, leaving
				// that batch open until Listar's EndUpdate.
				if( !jáMostrou ) EndUpdate() ;
				// Lets the UI handle input during the loop, including a call to Pare.
				Application.DoEvents() ;
				if( !jáMostrou )
				{
					BeginUpdate() ;
					jáMostrou = true ;
				}

				HoraÚltimoFeedBack = DateTime.Now ;
			}
		  }
		  catch(Exception e){  Util.TrataErro("31-RT:"+e.ToString()) ;}
		}

		// Atualiza com listagem de Nó dado.
		public void Atualiza(TreeNode Nó)
		{
			try
			{
				if( Nó == null ) return ;

				// Edita campo de caminho.
				dirAtual = FolderData.GetDir(Nó) ;

				Listar() ;
			}
			catch(Exception e){  Util.TrataErro("32-RT:"+e.ToString()) ;}	
		}


		public void ExcluirSelecionados()
		{
			try
			{
				// Each selected entry's name is the folder sub-item, run through Util.ComBarraX
				// when not empty, followed by the item text; a root entry uses the text alone.
				for( int i = 0 ; i <= Items.Count - 1 ; ++i )
				{
					if( Items[i].Selected )
					{
						string temp = Items[i].SubItems[5].Text ;
						if( temp != "" ) temp = Util.ComBarraX(temp) ;
						string s = temp + Items[i].Text ;
				
						// A failed delete shows a message and the loop goes on with the next
						// selected item.
						if( !Explorer.zipFileList.DelEntry(s) )
							MessageBox.Show("Error trying to delete "+ s)	;
					}
				}

				// Relists so the rows match the listing after the deletes.
				this.Listar() ;
			}
			catch(Exception e){  Util.TrataErro("33-RT:"+e.ToString()) ;}
		}

		internal void _KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Deleta.
				if( e.KeyCode == System.Windows.Forms.Keys.Delete && SelectedItems.Count > 0 )
				{
					if( System.Windows.Forms.MessageBox.Show(Messages.Msg134
					+ SelectedItems.Count.ToString() + Messages.Msg100,Messages.Msg1,System.Windows.Forms.MessageBoxButtons.YesNo) ==
						DialogResult.Yes )
					{
						ExcluirSelecionados() ;
					}
					// Keeps the form's own Delete handler from deleting what was just declined.
					else e.Handled = true ;
				}
			}
			catch(Exception e1){  Util.TrataErro("36-RT:"+e1.ToString()) ;}
		}

		internal void _ColumnClick(object sender, ColumnClickEventArgs e)
		{
			try
			{
				// Muda ordem.
				if( ColOrdenação == e.Column )
				{
					if( OrdemOrdenação == SortOrder.Ascending ) OrdemOrdenação = SortOrder.Descending ;
					else OrdemOrdenação = SortOrder.Ascending ;
				}
				else OrdemOrdenação = SortOrder.Ascending ;

				ColOrdenação = e.Column ;
				this.Sorting = OrdemOrdenação ;
				// Assigning the sorter makes the control sort with the new column.
				this.ListViewItemSorter = new ListViewItemComparer(e.Column) ;
			}
			catch(Exception e1){  Util.TrataErro("37-RT:"+e1.ToString()) ;}
		}
	}

	/*
	 * Compara items.
	 */
	class ListViewItemComparer : IComparer
	{
		private int col;
		public ListViewItemComparer()
		{
			col = 0;
		}
		public ListViewItemComparer(int column)
		{
			col = column;
		}
		public int Compare(object x, object y)
		{
			try
			{
				// Descending order compares the items the other way round.
				if( ((ListViewItem)x).ListView.Sorting == SortOrder.Descending ) { object t = x ; x = y ; y = t ; }

				// Tam e taxa.
				if( col == Explorer.COL_TAM || col == Explorer.COL_TAXA )
				{
					try
					{
						// Size and rate are compared as numbers, so 9 comes before 10 where text
						// order would put it after; if either text fails to parse, the pair counts
						// as equal.
						string s1 = ((ListViewItem)x).SubItems[col].Text ;
						string s2 = ((ListViewItem)y).SubItems[col].Text ;
					
						double d1 = Convert.ToDouble(s1) ;
						double d2 = Convert.ToDouble(s2) ;
						return d1.CompareTo(d2) ;
					}
					catch{	return 0 ;}
				}
				else if( col == Explorer.COL_DATA )
				{
					try
					{
						string s1 = ((ListViewItem)x).SubItems[col].Text ;
						string s2 = ((ListViewItem)y).SubItems[col].Text ;
					
						// Dates are parsed back from the text AddListItem wrote; a parse failure
						// makes the pair equal.
						DateTime d1 = Convert.ToDateTime(s1) ;
						DateTime d2 = Convert.ToDateTime(s2) ;
						return d1.CompareTo(d2) ;
					}
					catch{	return 0 ;}
				}
				else
				{
					// Other columns use String.Compare on the sub-item texts.
					return String.Compare(
						((ListViewItem)x).SubItems[col].Text, 
						((ListViewItem)y).SubItems[col].Text);
				}
			}
			catch(Exception e1){  Util.TrataErro("38-RT:"+e1.ToString()) ;return 0;}
		}
	}
}
