/*
 * Builds the pages view, hands it the pages model and wires handlers that change the model's two
 * levels. The top level is the menu-item pages in _pages.Pages, and each of them holds subpages in
 * an ArrayList SubPages. Add and edit requests open a modal editor controller and commit only when
 * its Run returns true. Delete, move and drag-and-drop find items by reference and never by value.
 * Each handler that commits a change then calls _pages.ListChanged().
 */
using System;
using System.Collections.Generic;
using ManageProject.Editors;

namespace ManageProject.Editors.SpecialEditors.PagesEditor
{
	public class PagesEditorController :IClassEditor
	{
		/// <summary>
		/// Every handler is attached to this view inside the constructor, so events it raises
		/// before construction finishes are not handled.
		/// </summary>
		private IPagesEditorView view;

		public PagesEditorController(ValroRo.SiteModel.pages.xml.pages _pages)
		{
			view = new pagesEditorView();
			// The view gets the same pages instance that the handlers below change through the
			// captured _pages.
			view.pages = _pages;

			// When no page is given but a subpage is, the subpage's parent becomes the target, so
			// the new subpage goes at the end of that sibling list. When both are null nothing
			// happens.
			view.addPage += delegate(object sender, ChangePageEventArgs e)
								{
									if (e.page == null)
									{
										if (e.subpage == null)
											return;
										else
											e.page = ManageProject.Helpers.PagesHelper.GetParent(_pages, e.subpage);
									}

									// A new subpage starts with one left-menu panel sized 800 when
									// the global left submenu is enabled and 1000 otherwise. Its
									// page header is disabled and footermenu is 1.
									ValroRo.SiteModel.pages.xml.subpage newSubpage = new ValroRo.SiteModel.pages.xml.subpage()
									{
										Panels = new System.Collections.ArrayList { new ValroRo.SiteModel.pages.xml.panel()
										{
											size = SingletonManager.Project.global.leftsubmenu.EnableThis? 800:1000,
											type = ValroRo.SiteModel.PanelType.leftMenu
										} 
										},
										name = "Page name here...",
										pageheader = new ValroRo.SiteModel.pages.xml.pageheader()
										{
											EnableThis = false
										},
										footermenu = 1
									};

									newSubpage.seotitle = newSubpage.name;
									// The SEO reference is made unique against e.page before the
									// editor opens, so the editor starts with a valid value.
									newSubpage.seoreference = ManageProject.Helpers.PagesHelper.GetUniqueSeoReference(_pages,e.page,newSubpage);

									ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems.ManagePageItemsController
										propertyEditor = new MangePageItems.ManagePageItemsController();

									// The editor gets newSubpage by ref, and the subpage is
									// attached only when Run returns true, so a cancel discards
									// it. SubPages is created on demand because a page may have a
									// null list.
									if (propertyEditor.Run(ref newSubpage,_pages))
									{
										if (e.page.SubPages == null)
											e.page.SubPages = new System.Collections.ArrayList();

										e.page.SubPages.Add(newSubpage);
										_pages.ListChanged();
									}		

								};
			view.editPage += delegate(object sender, ChangePageEventArgs e)
								{
									if (e.subpage == null)
										return;

									ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems.ManagePageItemsController
										propertyEditor = new SpecialEditors.PagesEditor.MangePageItems.ManagePageItemsController();

									// The property value is copied to a local because a property
									// cannot be passed by ref. Changes the editor makes in place
									// persist, but an object newly assigned to tmp is not stored
									// back into e.subpage.
									ValroRo.SiteModel.pages.xml.subpage tmp = e.subpage;
									if (propertyEditor.Run(ref tmp,_pages))
									{
										_pages.ListChanged();
									}
								};

			view.deletePage += delegate(object sender, ChangePageEventArgs e)
								{
									if (e.subpage == null)
										return;
									// The first reference match is removed and the handler returns
									// at once. Going on to enumerate an ArrayList after Remove
									// would throw InvalidOperationException.
									foreach (ValroRo.SiteModel.pages.xml.page pg in _pages.Pages)
									{
										if (pg.SubPages == null)
											continue;
										foreach (ValroRo.SiteModel.pages.xml.subpage subpage in pg.SubPages)
										{
											if (ReferenceEquals(subpage, e.subpage))
											{
												pg.SubPages.Remove(subpage);
												_pages.ListChanged();
												return;
											}
										}
									}
								};

			view.addMenuItem += delegate(object sender, ChangePageEventArgs e)
								{									
									ManageProject.Editors.SpecialEditors.PagesEditor.ManageMenuItems.MenuItemEditorController propertyEditor = new 
										ManageProject.Editors.SpecialEditors.PagesEditor.ManageMenuItems.MenuItemEditorController();
										// tmp starts null, so the editor has to supply the page;
										// on success it is appended as the last top-level item.
										ValroRo.SiteModel.pages.xml.page tmp = null;									
									if (propertyEditor.Run(ref tmp))
									{
										_pages.Pages.Add(tmp);
										_pages.ListChanged();
									}
								};

			view.editMenuItem += delegate(object sender, ChangePageEventArgs e)
								{
									if (e.page == null)
										return;
									ManageProject.Editors.SpecialEditors.PagesEditor.ManageMenuItems.MenuItemEditorController propertyEditor = new 
										ManageProject.Editors.SpecialEditors.PagesEditor.ManageMenuItems.MenuItemEditorController();

									ValroRo.SiteModel.pages.xml.page tmp = e.page;
									if (propertyEditor.Run(ref tmp))
									{
										// Only these three fields are copied back, so SubPages and
										// every other member of e.page stay as they were.
										e.page.FooterMenuEnable = tmp.FooterMenuEnable;
										e.page.MainMenuEnable = tmp.MainMenuEnable;
										e.page.name = tmp.name;
										_pages.ListChanged();
									}

								};

			view.deleteMenuItem += delegate(object sender, ChangePageEventArgs e)
								{
									if (e.page == null)
										return;
									// Pages that are not in the top-level list are ignored.
									// Confirmation is asked only when the page still holds
									// subpages, because removing the page removes them with it.
									if (_pages.Pages.Contains(e.page))
									{
										if (e.page.SubPages != null &&
											e.page.SubPages.Count > 0)
										{
											if (System.Windows.Forms.MessageBox.Show("Delete menu item and all pages ?", "Warning",
												System.Windows.Forms.MessageBoxButtons.OKCancel,
												System.Windows.Forms.MessageBoxIcon.Warning) ==
												System.Windows.Forms.DialogResult.OK)
											{
												_pages.Pages.Remove(e.page);
												_pages.ListChanged();
											}
										}
										else
										{
											_pages.Pages.Remove(e.page);
											_pages.ListChanged();
										}
									}
								};


			// When page is set it wins over subpage. The item swaps with its predecessor: for
			// [A,B,C], moving B matches at i=1 and gives [B,A,C]. An item at index 0 never
			// matches, so nothing changes. A subpage moves only within its own parent.
			view.moveUp += delegate(object sender, ChangePageEventArgs e)
								{
									if (e.page != null)
									{
										for (int i = 0; i < _pages.Pages.Count; i++)
										{
											if (object.ReferenceEquals(e.page, _pages.Pages[i]) &&
												i>0)
											{
												var obj = (ValroRo.SiteModel.pages.xml.page)_pages.Pages[i - 1];
												_pages.Pages[i - 1] = e.page;
												_pages.Pages[i] = obj;
												_pages.ListChanged();
												return;
											}
										}
									}
									else if (e.subpage != null)
									{
										foreach (ValroRo.SiteModel.pages.xml.page pg in _pages.Pages)
										{
											if (pg.SubPages != null)
												for (int i = 0; i < pg.SubPages.Count; i++)
												{
													if (object.ReferenceEquals(pg.SubPages[i], e.subpage) &&
														i>0)
													{
														var obj = (ValroRo.SiteModel.pages.xml.subpage)pg.SubPages[i - 1];
														pg.SubPages[i - 1] = e.subpage;
														pg.SubPages[i] = obj;
														_pages.ListChanged();
														return;
													}
												}
										}
									}
								};

			// Mirror of moveUp: the item swaps with its successor, and the last item fails the
			// bound check and stays put.
			view.moveDown += delegate(object sender, ChangePageEventArgs e)
								{
									if (e.page != null)
									{
										for (int i = 0; i < _pages.Pages.Count; i++)
										{
											if (object.ReferenceEquals(e.page, _pages.Pages[i]) &&
												i < _pages.Pages.Count-1)
											{
												var obj = (ValroRo.SiteModel.pages.xml.page)_pages.Pages[i + 1];
												_pages.Pages[i + 1] = e.page;
												_pages.Pages[i] = obj;
												_pages.ListChanged();
												return;
											}
										}
									}
									else if (e.subpage != null)
									{
										foreach (ValroRo.SiteModel.pages.xml.page pg in _pages.Pages)
										{
											if (pg.SubPages != null)
												for (int i = 0; i < pg.SubPages.Count; i++)
												{
													if (object.ReferenceEquals(pg.SubPages[i], e.subpage) &&
														i < pg.SubPages.Count - 1)
													{
														var obj = (ValroRo.SiteModel.pages.xml.subpage)pg.SubPages[i + 1];
														pg.SubPages[i + 1] = e.subpage;
														pg.SubPages[i] = obj;
														_pages.ListChanged();
														return;
													}
												}
										}
									}
								};

			// The dragged object and the target arrive untyped and are dispatched by their runtime
			// type.
			view.dragndrop += delegate(object sender,DragDropEventArgs e)
			{
				//drag subpage
				if (e.dragObject is ValroRo.SiteModel.pages.xml.subpage)
				{
					var srcSubpage = (ValroRo.SiteModel.pages.xml.subpage)e.dragObject;
					var srcParent = ManageProject.Helpers.PagesHelper.GetParent(_pages, srcSubpage);

					if (srcParent != null)
					{
						if (e.targetObject is ValroRo.SiteModel.pages.xml.subpage &&
							srcParent.SubPages.Contains(srcSubpage) && !ReferenceEquals(e.targetObject, srcSubpage))
						{
							var trgSubpage = (ValroRo.SiteModel.pages.xml.subpage)e.targetObject;
							var trgParent = ManageProject.Helpers.PagesHelper.GetParent(_pages, trgSubpage);
							if (trgParent != null)
							{
								srcParent.SubPages.Remove(srcSubpage);
								// IndexOf runs after the removal, so the dragged subpage lands
								// just before the target. Example with [a,b,c]: dragging c onto a
								// gives [c,a,b], and dragging a onto c gives [b,a,c].
								trgParent.SubPages.Insert(trgParent.SubPages.IndexOf(trgSubpage), srcSubpage);
								_pages.ListChanged();
							}
						}
						// A subpage dropped on a page becomes that page's first subpage, even when
						// the page is its current parent.
						if (e.targetObject is ValroRo.SiteModel.pages.xml.page)
						{
							var trgPage = (ValroRo.SiteModel.pages.xml.page)e.targetObject;
							if (trgPage != null)
							{
								srcParent.SubPages.Remove(srcSubpage);

								if (trgPage.SubPages == null)
									trgPage.SubPages = new System.Collections.ArrayList();
								trgPage.SubPages.Insert(0, srcSubpage);
								_pages.ListChanged();
							}
						}
					}
				}
				if (e.dragObject is ValroRo.SiteModel.pages.xml.page)
				{

					if (e.targetObject is ValroRo.SiteModel.pages.xml.page)
					{
						var dragPage = (ValroRo.SiteModel.pages.xml.page)e.dragObject;
						var trgPage = (ValroRo.SiteModel.pages.xml.page)e.targetObject;
						if (dragPage != null && trgPage != null &&
							_pages.Pages.Contains(dragPage) &&
							_pages.Pages.Contains(trgPage) && !ReferenceEquals(dragPage, trgPage))
						{
							_pages.Pages.Remove(dragPage);
							// Same remove-then-insert order as for subpages, so the dragged page
							// ends up just before the target page.
							_pages.Pages.Insert(_pages.Pages.IndexOf(trgPage), dragPage);
							_pages.ListChanged();
						}
					}
					// With a null target the dragged page is moved to the first top-level
					// position.
					if (e.targetObject == null)
					{
						var dragPage = (ValroRo.SiteModel.pages.xml.page)e.dragObject;
						if (dragPage != null
							&& _pages.Pages.Contains(dragPage))
						{
							_pages.Pages.Remove(dragPage);
							_pages.Pages.Insert(0,dragPage);
							_pages.ListChanged();
						}
					}
				}
			};
		}
		
		#region IClassEditor Members

		/// <summary>
		/// Exposes the view's own control so a host can embed it.
		/// </summary>
		public System.Windows.Forms.Control View
		{
			get { return view.View; }
		}

		#endregion

		#region IUIContainer Members

		/// <summary>
		/// Write-only; the docking value is passed straight to the view.
		/// </summary>
		public System.Windows.Forms.DockStyle Dock
		{
			set
			{
				view.Dock = value;
			}
		}

		#endregion
	}

	/// <summary>
	/// Carries the dragged item and the drop target as plain objects. The dragndrop handler accepts
	/// page and subpage types and a null target.
	/// </summary>
	public class DragDropEventArgs: EventArgs
	{
		public object dragObject { get; set; }
		public object targetObject { get; set; }
	}

	/// <summary>
	/// Either member may be null. Each handler checks the one it needs, and moveUp and moveDown
	/// prefer page when both are set.
	/// </summary>
	public class ChangePageEventArgs : EventArgs
	{
		public ValroRo.SiteModel.pages.xml.page page { get; set; }
		public ValroRo.SiteModel.pages.xml.subpage subpage { get; set; }
	}

}
