using System;

namespace Ralvotor.Solnonex.Data
{
	// The validators refuse an object by throwing an ArgumentException; isUpdate is true when
	// the object replaces an entry under the same key.
	public delegate void SolnonexSiteValidator(SolnonexSite site, bool isUpdate);
	public delegate void SiteAddedDelegate(SolnonexSite site);
	public delegate void SiteRemovingDelegate(SolnonexSite site);

	public delegate void SolnonexSystemDictValidator(SolnonexSystem system, bool isUpdate);

	public delegate void SolnonexCardDictValidator(SolnonexCard card, bool isUpdate);
	public delegate void SolnonexCardAddedHandler(SolnonexCard card);

	public delegate void SolnonexXtendValidator(SolnonexXtendLc xtend, bool isUpdate);
	public delegate void XtendAddedDelegate(SolnonexXtendLc xtend);
	public delegate void XtendRemovingDelegate(SolnonexXtendLc xtend);
}
