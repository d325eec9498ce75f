/*
 * Item effects. The abstract base keeps the BaseFactory and a set of string keys. Each subclass
 * applies one effect in onSpecialEffectTap. The timed ones set BaseFactory's timer fields, which
 * BaseFactory.Update counts down and resets. Tapping a timed item again restarts its timer instead
 * of adding time.
 */
using UnityEngine;


public abstract class ISpecialEffectDelegate {

	public const string INCREASE_SPEED_DELEGATE = "increase_speed";
	public const string DECREASE_SPEED_DELEGATE = "decrease_speed";
	public const string ADD_LIFE_DELEGATE = "add_life_delegate";
	public const string INSTANT_POP_DELEGATE = "instant_pop_delegate";
	public const string BUBBLE_FRENZY_DELEGATE = "bubble_frenzy_delegate";
	public const string BOMB_FRENZY_DELEGATE = "bomb_frenzy_delegate";

	protected BaseFactory baseFactory;
	public abstract void onSpecialEffectTap();
	
	public ISpecialEffectDelegate(BaseFactory baseFactory) {
		this.baseFactory = baseFactory;
	}
	
}

public class BombFrenzyDelegate: ISpecialEffectDelegate {
	public BombFrenzyDelegate(BaseFactory baseFactory):base(baseFactory) {}
	
	public override void onSpecialEffectTap() {
		// Bomb odds become 1 in 50 a frame for 10 s; after that Update restores 1000.
		baseFactory.bombDuration = 10.0f;
		baseFactory.bombRate = 50;
	}
}

public class BubbleFrenzyDelegate: ISpecialEffectDelegate {
	public BubbleFrenzyDelegate(BaseFactory baseFactory):base(baseFactory) {}
	
	public override void onSpecialEffectTap() {
		baseFactory.triggerBubbleFrenzy();
	}
}

public class DecreaseSpeedDelegate: ISpecialEffectDelegate {
	public DecreaseSpeedDelegate(BaseFactory baseFactory):base(baseFactory) {}
	
	public override void onSpecialEffectTap() {
		// The duration is set before triggerSlow, because the snow lasts mutiplierDuration
		// seconds. Multiplier 0.5 halves speed down to the -0.3 floor.
		baseFactory.mutiplierDuration = 5.0f;
		baseFactory.velocityMutiplier = 0.5f;
		baseFactory.triggerSlow();
	}
}

public class IncreaseLifeDelegate: ISpecialEffectDelegate {
	public IncreaseLifeDelegate(BaseFactory baseFactory):base(baseFactory) {}
	
	public override void onSpecialEffectTap() {
		baseFactory.addLifeFull();
	}
}

public class InstantPopDelegate: ISpecialEffectDelegate {
	public InstantPopDelegate(BaseFactory baseFactory):base(baseFactory) {}
	
	public override void onSpecialEffectTap() {
		// The sound plays first; playAudio is silent once the game is over.
		baseFactory.playAudio(AudioFactory.INSTANT_POP);
		baseFactory.broadcastInstantPop ();
	}
}

public class IncreaseSpeedDelegate: ISpecialEffectDelegate {
	public IncreaseSpeedDelegate(BaseFactory baseFactory):base(baseFactory) {}
	
	public override void onSpecialEffectTap() {
		baseFactory.mutiplierDuration = 5.0f;
		// Doubles speed for 5 s: -0.6 becomes -1.2, with a cap of -2 in ColumnFactory.getVelocity.
		// No screen effect is played.
		baseFactory.velocityMutiplier = 2.0f;
	}
}
