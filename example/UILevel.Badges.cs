/*
 * Adds the badge screens to the UI level. A paged 3 by 2 list is spawned from a BadgeObject prefab
 * and, together with a progress bar, handed to DisplayBadges. A details panel and a requirements
 * panel each get their own BadgeRequirements object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Scene;

public static partial class UILevel
{
	static void BadgeScreens()
	{
		GameObject badges = Panel("Badges", MenuState.Badges);
		Title(badges, Translation.badges_1);
		// Each badge prefab gets its own image plus a Lock picture tinted black, which BadgeObject
		// holds as lockImage.
		GameObject badge = Prefab("BadgeObject", b => Add<BadgeObject>(b, o => { o.myImage = Add<Image>(b); o.lockImage = Picture("Lock", b); o.lockImage.color = Color.black; }));
		PageView pv; PageScroll ps; ProgressBar bar;
		SpawnBadge spawner = List<SpawnBadge>(badges, badge, 3, 2, out pv, out ps);
		Progress(badges, out bar);
		Add<DisplayBadges>(badges, d => { d.SB = spawner; d.PV = pv; d.PS = ps; d.PB = bar; });

		GameObject details = Panel("BadgeDetails", MenuState.BadgeDetails);
		Add<BadgeDetails>(details, d => { d.badgeName = Label("Name", details); d.badgeRequirements = Label("Requirements", details); d.badgeImage = Picture("Image", details); });
		Add<BadgeRequirements>(Go("BadgeRequirements", details));

		GameObject requirements = Panel("Badges_Requirements", MenuState.Badges_Requirements);
		Title(requirements, Translation.badges_1);
		Add<BadgeRequirements>(Go("BadgeRequirements", requirements), r => { r.tName = Label("Name", r.gameObject); r.tDescription = Label("Description", r.gameObject); });
	}
}
