/*
 * Gives the compiled loader its iOS Facebook component, fetched through FBComponentFactory.
 */
using FB;

namespace Facebook {

	public class IOSFacebookLoader : CompiledFacebookLoader {

		protected override IFacebook fb {
			get {
				return FBComponentFactory.GetComponent<IOSFacebook>();
			}
		}
	}

}
