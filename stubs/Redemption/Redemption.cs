// Stand-in for the Redemption COM library (Outlook MAPI; not served here and no COM under Mono).
