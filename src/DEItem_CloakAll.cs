/// <summary>
/// An item that, when used, cloaks every structure in the game state that can be cloaked and is not
/// already cloaked.
/// </summary>
public class DEItem_CloakAll : DEItem {
	public DEItem_CloakAll()
	{

	}
	
	public override string itemTypeId
	{
		get {
			return "cloak_all";
		}
	}
	
	public override DEItem.Rarity rarity
	{
		get { 
			return Rarity.SuperRare;
		}
	}
	
	public override string iconPath { 
		get { 
			return "icon_cloak_all@unitConcepts1Atlas";
		}
	}
	
	public override string bottomText {
		get {
			return Priralin.UIText.Get("all");
		}
	}
	
	public override int level {
		get {
			return 1;
		}
	}
	
	public override bool isFullIcon {
		get {
			return false;
		}
	}
	
	public override System.Func<DEGameState, DEObjectData, bool> useOnGameState
	{
		get {
			return (gameState, message)=>{
				// A null game state makes the loop condition false at once, so nothing is cloaked.
				for(int i=0; gameState!=null && i<gameState.ObjectCount(); i++){
					var structure = gameState.GetObjectByIndex(i) as DEObject_Structure;
					// The as-cast yields null for non-structures, which are skipped along with
					// already cloaked ones.
					if(structure!=null && structure.isCloakable && !structure.isCloaked){
						structure.Cloak();
					}
				}
				
				// Reports success even when no structure was cloaked.
				return true;
			};
		}
	}
	
	public override float goldRedrawProbability {
		get {
			return 1;
		}
	}
}
