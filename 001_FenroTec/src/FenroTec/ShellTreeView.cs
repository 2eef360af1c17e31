/*
 * Shows the folder tree of the zip listing and fills it lazily. Each node stores a FolderData in
 * its Tag with its folder path, icon indices and an expanded flag. AddDir adds a node and, when
 * the listing reports subfolders, a single placeholder child so the node can be expanded;
 * BeforeExpand calls PopulateNode, which gives up when the flag is set and otherwise calls
 * Populate to swap the placeholder for real subfolders through PopulateNormal. Selecting a node
 * makes the linked ShellListViewb list that folder. GetListagem builds a complete tree recursively
 * in names-only mode.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using MyLib ;


namespace FenroTec
{
	/// <summary>
	/// Summary description for ShellTreeView.
	/// </summary>
	public class ShellTreeViewb : System.Windows.Forms.TreeView
	{
		[System.ComponentModel.Description("Base folder.")]
		[System.ComponentModel.Category("Behavior")]
		internal string zipFile ;
		
		/// <summary>
		/// List view that _AfterSelect points at the selected folder and relists.
		/// </summary>
		private ShellListViewb listView = null;
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Description("ListView.")]
		public ShellListViewb ListView
		{
			get { return listView; }
			set { listView = value ;}
		}

		/// <summary>
		/// Only when true does selecting a node refresh the list view.
		/// </summary>
		public bool Habilitado = false ;

		/// <summary>
		/// When true, AddDir adds no placeholder children and Populate does not begin a batch
		/// update.
		/// </summary>
		private bool sóListar = false ;

		/// <summary>
		/// Checked by PopulateNormal and PopulateRecursivo; cleared by Atualiza, Clear, GetListagem
		/// and after each PopulateNode fill.
		/// </summary>
		private bool pare = false ;
		private Ocupado ocupado ;

		public void Pare()
		{
			pare = true ;
		}

		public ShellTreeViewb()
		{
			try
			{
				BeforeExpand += new TreeViewCancelEventHandler(this._BeforeExpand);
				AfterCollapse += new TreeViewEventHandler(this._AfterCollapse);
				AfterSelect += new TreeViewEventHandler(this._AfterSelect);

				ImageList = new ImageList() ;
				ocupado = new Ocupado(this) ;
			}
			catch(Exception e){Util.TrataErro("39-RT:"+e.ToString()) ;}
		}

		private void _BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			try
			{
				TreeNode nó = e.Node;
				// Fills the node on first expansion, before it opens.
				PopulateNode(nó);
			}
			catch(Exception e1){ Util.TrataErro("53-RT:"+e1.ToString()) ;}
		}


		// Lista subdiretórios em um diretório.
		private void Populate(TreeNode nó, string dir)
		{
			try
			{
				ocupado.set() ;
				try
				{
					// EndUpdate in the finally block still runs when no batch was begun.
					if( !sóListar ) BeginUpdate();

					// Cria novo, caso inexistente.
					if( nó == null )
						nó = AddDir(null, "");
	
					// Caso tenha sido expandido antes.
					if( nó.Nodes.Count == 1 )
					{
						// A single child is taken as the placeholder AddDir added, and is removed
						// before the real subfolders go in.
						nó.Nodes.Clear() ;
					}
		
					// Não chama NÓ expande enquanto isso.
					FolderData.SetExpandido(nó, true);
					
					// The node is flagged expanded before it is filled, so later expansions skip
					// PopulateNode's work.
					PopulateNormal(nó, dir) ;
				}
				finally
				{
					// Reativar controle de tree.
					EndUpdate();

					ocupado.reset() ;
				}
			}
			catch(Exception e ){  Util.TrataErro("40-RT:"+e.ToString()) ;}
		}

		// Atualiza.
		public void Atualiza()
		{
			try
			{
				pare = false ;
				sóListar = false ;

				CollapseAll() ;
				Nodes.Clear();
				// A null node makes Populate create a root for the empty path and fill it.
				Populate(null, "");
			}
			catch(Exception e ){  Util.TrataErro("41-RT:"+e.ToString()) ;}
		}

		// Limpa listas.
		public void Clear()
		{
			try
			{
				CollapseAll();
				Nodes.Clear();

				pare = false ;
				sóListar = false ;
			}
			catch(Exception e ){  Util.TrataErro("42-RT:"+e.ToString()) ;}
		}

		// Adiciona novo subdiretório.
		public TreeNode AddDir(TreeNode nóPai, string dir)
		{
		  try
		  {
		    TreeNode node;
		    if ( nóPai == null )
		    {
			// A root shows its full path; a child shows only the last part, so "a/b" appears as
			// "b".
			node = new TreeNode(dir);
			Nodes.Add(node);
		    }
		    else
		    {
		        node = new TreeNode( System.IO.Path.GetFileName(dir) ) ;
			nóPai.Nodes.Add(node);
		    }
		    // Must come before GetDir, which reads the path from the FolderData just put in the
		    // Tag.
		    FolderData.NewData(node, dir, ImageList);

			// Guarda sub-diretório.
			dir = FolderData.GetDir(node) ;

			// Caso possa ter filhos, inclui "+" no nó.
 			if( Explorer.zipFileList.HasSubfolder(dir) )
			{
				// Coloca o node "+".
				if( !sóListar )
				{
					// Placeholder child that gives the node an expand button until PopulateNode
					// replaces it.
					TreeNode cld = new TreeNode(Messages.Msg2) ;
					node.Nodes.Add(cld);
				}

				// Overrides the flag the FolderData constructor derives from shell attributes, so
				// a folder the listing says has subfolders is filled on expansion.
				FolderData.SetExpandido(node, false);
			}

			return node ;
  		  }
		  catch(Exception e ){ Util.TrataErro("43-RT:"+e.ToString()) ; return null ;}
		}

		// Pega listagem dos diretórios.
		public TreeNode GetListagem(string dir)
		{
			try
			{
				pare = false ;
				
				// The new top node becomes a child of a detached node, so the built tree is never
				// added to this control's Nodes. sóListar is still false here, so it may get a
				// placeholder, which Populate removes as the single child.
				TreeNode nómãe = this.AddDir(new TreeNode(), dir) ;
				
				sóListar = true ;
				ocupado.set() ;
				try
				{
					PopulateRecursivo(nómãe, dir) ;
				}
				finally
				{
					sóListar = false ;
					ocupado.reset() ;
				}

				return nómãe ;
			}
			catch(Exception e ){  Util.TrataErro("44-RT:"+e.ToString()) ;return null ;}
		}

		private void PopulateRecursivo(TreeNode nó, string dir)
		{
			try
			{
				// Fills this node's direct subfolders, then recurses into each one.
				Populate(nó,dir) ;

				string temp ;
				// Controle recursivo.
				foreach( TreeNode f in nó.Nodes )
				{
					// Guarda nó.
					temp = FolderData.GetDir(f) ;
					PopulateRecursivo(f,temp) ;

					// Checked after each child's whole subtree.
					if( pare ) break ;
				}

				// Pumps messages once per node so a call to Pare can be handled.
				Application.DoEvents() ;
			}
			catch(Exception e ){ Util.TrataErro("45-RT:"+e.ToString()) ;}		
		}

		private void PopulateNormal(TreeNode nó, string dir)
		{
			try
			{
				// Inserir subdiretórios.
				ArrayList list = Explorer.zipFileList.GetDirectories(dir) ;
				if( list == null ) return ;

				// Coloca casa um nos items da lista.
				for( int i = list.Count - 1 ; i >= 0 ; --i )
				{
					// The loop runs from the last folder to the first, so children are added in
					// reverse of the order GetDirectories returns.
					AddDir(nó, list[i].ToString());
					if( pare ) break ;
				}
			}
			catch(Exception e ){  Util.TrataErro("69-RT:"+e.ToString()) ; }
		}

		// Preenche nó.
		internal void PopulateNode(TreeNode node)
		{
			try
			{
				if ( node != null )
				{
					// A node without FolderData, such as the placeholder, gives null and is
					// skipped.
					string dir = FolderData.GetDir(node) ;
					// Não faz nada...
					if( dir == null ) return ;

					// Veja se já foi expandido antes
					if( FolderData.IsExpanded(node) )
					{
						return;
					}
					else
					{
						// Muda imagem para estado nó aberto.
						node.ImageIndex = FolderData.GetOpenImageIndex(node, ImageList) ;
						// Open icons are looked up on first use and then kept in the node's
						// FolderData.
						node.SelectedImageIndex = FolderData.GetSelectedOpenImageIndex(node, ImageList) ;

						// Preenche nó.
						Populate(node, dir) ;
						// Clears a stop request so it does not carry over to the next expansion.
						pare = false ;
					}
				}
			}
			catch(Exception e ){  Util.TrataErro("54-RT:"+e.ToString()) ; }
		}

		private void _AfterCollapse(object sender, TreeViewEventArgs e)
		{
			try
			{
				// Muda imagem para estado nó fechado.
				e.Node.ImageIndex = FolderData.GetImageIndex(e.Node) ;
				// Puts back the closed icons stored when the node was created.
				e.Node.SelectedImageIndex = FolderData.GetSelectedImageIndex(e.Node) ;
			}
			catch(Exception e1){  Util.TrataErro("55-RT:"+e1.ToString()) ;}
		}

		private void _AfterSelect(object sender, TreeViewEventArgs e)
		{
		 try
		 {
			// Expanding raises BeforeExpand, which fills the node before it is listed.
			e.Node.Expand();
			Application.DoEvents() ;

			// Lista conteúdo.
			if( listView != null && e.Node != null && Habilitado )
			{
				string dir = FolderData.GetDir(e.Node) ;
				if( !e.Node.IsExpanded ) e.Node.Expand() ;

				// Edita campo de caminho.
				listView.Folder = dir ;

				listView.Listar() ;
			}
		  }
		  catch(Exception e1){  Util.TrataErro("56-RT:"+e1.ToString()) ;}
		}
	}

	/// <summary>
	/// Per-node data kept in TreeNode.Tag; the static methods read and update it through the node.
	/// </summary>
	public class FolderData
	{
		private string nome ;
		public string Nome{get{return nome;}}

		/// <summary>
		/// -1 means not looked up yet; the open icons are fetched only when first asked for.
		/// </summary>
		private int imageIndex = -1;
		private int selectedImageIndex = -1;
		private int openImageIndex = -1;
		private int selectedOpenImageIndex = -1;
		
		private SFGAO atributos ;

		private bool expandido ;

		public FolderData(string dir, ImageList il)
		{
			try
			{
				nome = dir ;
				// Both calls write atributos, so the expanded flag comes from the second call; a
				// folder without subfolders starts as expanded and PopulateNode does nothing for
				// it.
				imageIndex = GetIcon.GetFolder(dir, il,out atributos,SHGFI.SHGFI_LARGEICON);
				selectedImageIndex = GetIcon.GetFolder(dir, il,out atributos,
					SHGFI.SHGFI_SELECTED);
				expandido = ((atributos & SFGAO.SFGAO_HASSUBFOLDER)==0) ;
			}
			catch(Exception e){ Util.TrataErro("57-RT:"+e.ToString()) ;}
		}

		public static void NewData(TreeNode nó, string dir, ImageList il)
		{
			try
			{
				nó.Tag = new FolderData(dir, il);
				nó.ImageIndex = GetImageIndex(nó);
				nó.SelectedImageIndex = GetSelectedImageIndex(nó);
			}
			catch(Exception e){ Util.TrataErro("58-RT:"+e.ToString()) ;}
		}

		private static FolderData TagToFolderData(TreeNode nó)
		{
			try
			{
				if ( nó != null && nó.Tag is FolderData )
				{
					return (FolderData) nó.Tag;
				}
				else
					return null;
			}
			catch(Exception e){ Util.TrataErro("59-RT:"+e.ToString()) ; return null ; }
		}

		public static string GetDir(TreeNode nó)
		{
			try
			{
				FolderData nóData = TagToFolderData(nó);
				if (nóData != null)
					return nóData.Nome;
				else
					return null;
			}
			catch(Exception e ){ Util.TrataErro("60-RT:"+e.ToString()) ; return null ;}
		}

		public static bool IsExpanded(TreeNode nó)
		{
			try
			{
				FolderData nóData = TagToFolderData(nó);
				// A node without FolderData makes this access throw; the catch reports it and
				// answers false, as the image getters answer -1.
				return nóData.expandido                                                      ;
			}
			catch(Exception e ){ Util.TrataErro("62-RT:"+e.ToString()) ; return false ;}
		}

		public static void SetExpandido(TreeNode nó , bool estado)
		{
			try
			{
				FolderData nóData = TagToFolderData(nó);
				nóData.expandido = estado ;
			}
			catch(Exception e){ Util.TrataErro("63-RT:"+e.ToString()) ;}
		}

		public static int GetImageIndex(TreeNode nó)
		{
			try
			{
				FolderData nóData = TagToFolderData(nó);
				return nóData.imageIndex;
			}
			catch(Exception e ){ Util.TrataErro("64-RT:"+e.ToString());return -1;}
		}

		public static int GetSelectedImageIndex(TreeNode nó)
		{
			try
			{
				FolderData nóData = TagToFolderData(nó);
				return nóData.selectedImageIndex;
			}
			catch(Exception e){ Util.TrataErro("65-RT:"+e.ToString());return -1;}
		}

		public static int GetOpenImageIndex(TreeNode nó, ImageList il)
		{
			try
			{
				FolderData nóData = TagToFolderData(nó);
				// Looked up once, then the cached index is returned.
				if (nóData.openImageIndex == -1)
				{
					SFGAO atributos ;	
					nóData.openImageIndex = GetIcon.GetFolder(nóData.Nome,il, out atributos,SHGFI.SHGFI_OPENICON);
				}
				return nóData.openImageIndex;
			}
			catch(Exception e ){ Util.TrataErro("66-RT:"+e.ToString());return -1;}
		}

		public static int GetSelectedOpenImageIndex(TreeNode nó, ImageList il)
		{
			try
			{
				FolderData nóData = TagToFolderData(nó);
				if (nóData.selectedOpenImageIndex == -1)
				{
					SFGAO atributos ;
					nóData.selectedOpenImageIndex = GetIcon.GetFolder(nóData.Nome,il,out atributos,
						SHGFI.SHGFI_OPENICON | SHGFI.SHGFI_SELECTED);
				}
				return nóData.selectedOpenImageIndex;
			}
			catch(Exception e ){ Util.TrataErro("67-RT:"+e.ToString());return -1;}
		}

	}
}
