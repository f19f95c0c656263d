using System;
using System.Collections;
using System.Text;
using System.DirectoryServices;
using System.Runtime.InteropServices;

namespace ViewerCentral
{
    //
    // Interface de la classe
    //
    /// <summary>
    /// De class interface
    /// </summary>
    [Guid("B464E841-D49A-4f5b-8701-0C40544CF110")]
    public interface I_IISUtils
    {
        /// <summary>
        /// Retour de la liste des sites sous forme de chaine.
        /// </summary>
        /// <returns></returns>
        string GetStringSites();
        /// <summary>
        /// Retour de la liste des sites sous forme d'un SortedList où la clé est le numéro du site et la valeur est le nom du site.
        /// </summary>
        /// <returns></returns>
        SortedList GetSortedListSites();
        /// <summary>
        /// Retour de l'identifiant du site IIS
        /// </summary>
        /// <param name="_Site"></param>
        /// <returns></returns>
        string GetSiteID(object _Site);
        /// <summary>
        /// Fonction d'installation pour un site d'un filtre ISAPI.
        /// </summary>
        /// <param name="_Site"></param>
        /// <param name="_FilterName"></param>
        /// <param name="_FilterDesc"></param>
        /// <param name="_FilterPath"></param>
        /// <param name="_Install"></param>
        void InstallFilterByName(object _Site, object _FilterName, object _FilterDesc, object _FilterPath, object _Install);
    }

    //
    // La classe
    //

    /// <summary>
    /// La classe des fonctions de gestion du serveur IIS.
    /// </summary>
    [Guid("4E0697CB-209A-40c5-939D-709924CC9AFB"),
    ClassInterface(ClassInterfaceType.AutoDispatch),
    ]
    public class IISUtils : I_IISUtils
    {
        //Constructeur
        public IISUtils()
        {
        }

        /// <summary>
        /// Retour de la liste des sites IIS sous forme de chaine.
        /// </summary>
        /// <returns></returns>
        public string GetStringSites()
        {
            string path = @"IIS://LocalHost/W3SVC";
            StringBuilder retstr = new StringBuilder();
            string serverComment = "";
            DirectoryEntry w3Site = null;
            try
            {
                w3Site = new DirectoryEntry(path);
                // RefreshCache loads the entry's properties now, so a bad path fails inside the
                // try block.
                w3Site.RefreshCache();
                foreach (DirectoryEntry child in w3Site.Children)
                {
                    if (child.SchemaClassName == "IIsWebServer")
                    {
                        // The output alternates site number and ServerComment, each followed by a
                        // comma, so there is a trailing comma. Example: "1,Default Web
                        // Site,2,Intranet,". An empty string means no sites were found or the read
                        // failed.
                        retstr.Append(child.Name);
                        retstr.Append(",");
                        // A site without a ServerComment throws here. The catch ends the loop, so
                        // only the sites read so far are returned.
                        serverComment = child.Properties["ServerComment"].Value.ToString();
                        retstr.Append(serverComment);
                        retstr.Append(",");
                    }
                }
            }
            catch
            {
                //Erreur de lecture
            }

            finally
            {
                if (w3Site != null)
                {
                    w3Site.Dispose();
                    w3Site = null;
                }
            }

            return retstr.ToString();
        }

        /// <summary>
        /// Retour de la liste des sites IIS sous forme d'un SortedList où la clé est le numéro du site et la valeur est le nom du site.
        /// </summary>
        /// <returns></returns>
        public SortedList GetSortedListSites()
        {
            string path = @"IIS://LocalHost/W3SVC";
            // Keys are the site numbers as strings, so they sort as text: "10" comes before "2".
            SortedList retlst = new SortedList();
            string serverComment = "";
            DirectoryEntry w3Site = null;
            try
            {
                w3Site = new DirectoryEntry(path);
                w3Site.RefreshCache();
                foreach (DirectoryEntry child in w3Site.Children)
                {
                    if (child.SchemaClassName == "IIsWebServer")
                    {
                        serverComment = child.Properties["ServerComment"].Value.ToString();
                        // Add throws on a duplicate key. Like any read error, this ends the loop
                        // and leaves a partial list.
                        retlst.Add(child.Name, serverComment);
                    }
                }
            }
            catch
            {
                //Erreur de lecture
            }
            finally
            {
                if (w3Site != null)
                {
                    w3Site.Dispose();
                    w3Site = null;
                }
            }

            return retlst;
        }

        /// <summary>
        /// Retour de l'identifiant du site IIS
        /// </summary>
        /// <param name="_Site"></param>
        /// <returns></returns>
        public string GetSiteID(object _Site)
        {
            string path = "";
            string serverComment = "";
            DirectoryEntry w3Site = null;
            // "1" is the default result. It is returned when no site's ServerComment equals the
            // name, or when reading fails.
            string r = "1";
            string sp = _Site.ToString();

            path = @"IIS://LocalHost/W3SVC";
            try
            {
                w3Site = new DirectoryEntry(path);
                w3Site.RefreshCache();
                foreach (DirectoryEntry child in w3Site.Children)
                {
                    if (child.SchemaClassName == "IIsWebServer")
                    {
                        serverComment = child.Properties["ServerComment"].Value.ToString();
                        // The comparison is exact and case-sensitive. The first matching site
                        // wins.
                        if (serverComment == sp)
                        {
                            r = child.Name;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Erreur de lecture
            }
            finally
            {
                if (w3Site != null)
                {
                    w3Site.Dispose();
                    w3Site = null;
                }
            }
            return r;
        }

        /// <summary>
        /// Fonction d'installation pour un site d'un filtre ISAPI.
        /// </summary>
        /// <param name="_Site"></param>
        /// <param name="_FilterName"></param>
        /// <param name="_FilterDesc"></param>
        /// <param name="_FilterPath"></param>
        /// <param name="_Install"></param>
        public void InstallFilterByName(object _Site, object _FilterName, object _FilterDesc, object _FilterPath, object _Install)
        {
            string sp = _Site.ToString();
            string sFilterName = _FilterName.ToString();
            string sFilterDesc = _FilterDesc.ToString();
            string sFilterPath = _FilterPath.ToString();
            // Convert.ToBoolean accepts bool, numbers (0 is false) and the strings "True" and
            // "False". Any other value throws before anything is changed.
            bool bInstall = Convert.ToBoolean(_Install);
            string path = "";
            string FilterLoadOrder = "";
            DirectoryEntry IIS = null;
            // An empty site name selects the server-wide filter list. GetSiteID also returns "1"
            // when no site matches, so an unknown name falls back to site 1 and not to the server
            // level.
            string siteId = sp == "" ? "0" : GetSiteID(_Site);
            string filterClassName = "IIsFilter";
            if (siteId == "0")
            {
                path = @"IIS://LocalHost/W3SVC/Filters";
            }
            else
            {
                path = @"IIS://LocalHost/W3SVC/" + siteId + @"/Filters";
            }

            try
            {
                IIS = new DirectoryEntry(path);
                IIS.RefreshCache();
                // A Filters node without a load order yet reads as an empty order, so the filter is
                // still installed (and an uninstall still deletes its node).
                FilterLoadOrder = Convert.ToString(IIS.Properties["FilterLoadOrder"].Value);    // "FilterLoadOrder" property.

                if (bInstall)
                {
                    //Exemple : si le filtre n'est pas installé  sFilter = Module ou il est installé sFilter1= Module, Filtre

                    if (FilterLoadOrder != "")
                    {
                        // Before rewriting the order, remove this filter's node and entry with a
                        // recursive uninstall. Passing 0 makes bInstall false, so the recursion
                        // never reaches this branch again. Its commit then happens before the
                        // edited string is written below.
                        InstallFilterByName(_Site, _FilterName, _FilterDesc, _FilterPath, 0);

                        // The test is on substrings, so a filter whose name contains sFilterName
                        // also matches; only an entry equal to the name is removed below.
                        if (FilterLoadOrder.IndexOf(sFilterName) >= 0)//Supprimer le filtre s'il est déjà installé pour toujours le mettre en premier.
                        {
                            // The entry goes with the comma before it (after it when it is first),
                            // so no stray comma is left behind and other names stay whole.
                            // Example: "A, F, B" becomes "A, B", and "F2, A" stays as it is.
                            FilterLoadOrder = string.Join(",", Array.FindAll(FilterLoadOrder.Split(','), f => f.Trim() != sFilterName)).Trim();
                        }

                        // The filter always goes at the head of the order, so it loads before
                        // every other filter. Example: "Module" becomes "Filtre, Module".
                        FilterLoadOrder = sFilterName + ", " + FilterLoadOrder;   //sFilter = Filtre, Module
                    }
                    else
                    {
                        // With an empty order there is nothing to join, so no separator is added.
                        FilterLoadOrder = sFilterName;                            //sFilter = Module
                    }
                }
                else
                {
                    // Uninstall removes the entry as the install branch does. If the name is
                    // absent, the entries stay as they are.
                    FilterLoadOrder = string.Join(",", Array.FindAll(FilterLoadOrder.Split(','), f => f.Trim() != sFilterName)).Trim();
                }

                try
                {
                    // The load order is written before the filter node is created or deleted. A
                    // failure here is swallowed, and the node step still runs.
                    IIS.Properties["FilterLoadOrder"].Value = FilterLoadOrder;
                    IIS.CommitChanges();
                }
                catch (Exception)
                {
                    //Ignorer l'erreur
                }

                if (bInstall)
                {
                    try
                    {
                        // The call to Create fails when a node with this name already exists. That
                        // error is ignored, so the FilterPath and FilterDescription of the
                        // existing node are not updated.
                        DirectoryEntry newFilter = (DirectoryEntry)IIS.Invoke("Create", new object[] { filterClassName, sFilterName });
                        newFilter.Properties["FilterPath"].Value = sFilterPath;
                        newFilter.Properties["FilterDescription"].Value = sFilterDesc;
                        newFilter.CommitChanges();
                    }
                    catch (Exception)
                    {
                        //Ignorer l'erreur
                    }
                }
                else
                {
                    try
                    {
                        // A missing node makes Delete throw. Uninstalling a filter that is not
                        // installed is therefore silently a no-op.
                        IIS.Invoke("Delete", new object[] { filterClassName, sFilterName });
                    }
                    catch (Exception)
                    {
                        //Ignorer l'erreur
                    }
                }
            }
            catch (Exception)
            {
                //Ignorer l'erreur
            }
            finally
            {
                if (IIS != null)
                {
                    IIS.Dispose();
                    IIS = null;
                }
            }
        }
    }
}
