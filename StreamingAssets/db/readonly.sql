-- The game's design data and a new player's starting rows, as one SQLite script.
-- The game makes its live database (persistentDataPath/db/readonly.db) by running this
-- script into a fresh database file. Column order follows the *_COLUMN enums of the scripts;
-- rows are read by position, so the order of the INSERT lines matters.

-- DATA_player: the player (tap attacker); CRI = crit damage multiplier, CRI_RATE = crit chance in percent
CREATE TABLE DATA_player (
    SEQ INTEGER,
    ID INTEGER,
    PREFAB TEXT,
    ICON TEXT,
    ATTACK_EFFECT TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    RACE_NO INTEGER,
    RACE_ICON TEXT,
    RACE_DESC TEXT,
    JOB_NO INTEGER,
    JOB_ICON TEXT,
    JOB_DESC TEXT,
    HP INTEGER,
    ATK INTEGER,
    CRI INTEGER,
    CRI_RATE INTEGER,
    HP_WEIGHT INTEGER,
    ATK_WEIGHT INTEGER,
    CRI_WEIGHT INTEGER,
    CRIRATE_WEIGHT INTEGER,
    COLLIDER_RANGE INTEGER,
    ATTACK_RANGE INTEGER,
    SPEED INTEGER,
    ATTACK_DELAY NUMERIC,
    REVIVAL_TIME INTEGER,
    GOLD_UNLOCK INTEGER,
    GOLD INTEGER,
    COST_TRANS INTEGER,
    SKILL_GROUPID INTEGER,
    MAX_LEVEL INTEGER
);
INSERT INTO DATA_player VALUES (1, 1004, 'Hero_1004', 'icon_player', 'FX_PLAYER', 'Hero', 'Hero', 1, 'icon_race_human', 'Human', 0, 'icon_job_knight', 'Knight', 1000, 5, 2, 5, 1, 1, 1, 1, 1, 3, 3, 0.5, 10, 0, 5, 0, 0, 1000);

-- DATA_player_skill: VALUE / VALUE_LV in 1/100 (shown /100); HOLD_TIME, COOL_TIME in seconds; GOLD_UNLOCK = first cost
CREATE TABLE DATA_player_skill (
    SEQ INTEGER,
    ID INTEGER,
    ICON TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    VALUE INTEGER,
    VALUE_LV INTEGER,
    HOLD_TIME INTEGER,
    COOL_TIME INTEGER,
    DESC_K TEXT,
    DESC_E TEXT,
    GOLD_UNLOCK INTEGER
);
INSERT INTO DATA_player_skill VALUES (1, 5101, 'icon_skill_01', 'Heavy Strike', 'Heavy Strike', 10000, 1000, 1, 60, '% tap damage to all enemies', '% tap damage to all enemies', 500);
INSERT INTO DATA_player_skill VALUES (2, 5102, 'icon_skill_02', 'Shadow Clone', 'Shadow Clone', 5000, 500, 30, 300, '% clone damage', '% clone damage', 5000);
INSERT INTO DATA_player_skill VALUES (3, 5103, 'icon_skill_03', 'Power Up', 'Power Up', 5000, 500, 30, 300, '% tap damage', '% tap damage', 50000);
INSERT INTO DATA_player_skill VALUES (4, 5104, 'icon_skill_04', 'Critical Eye', 'Critical Eye', 1000, 100, 30, 600, '% critical chance', '% critical chance', 500000);
INSERT INTO DATA_player_skill VALUES (5, 5105, 'icon_skill_05', 'War Cry', 'War Cry', 5000, 500, 30, 600, '% hero attack', '% hero attack', 5000000);

-- DATA_Heroes: CLASS = Constant.UNIT_KIND (0 melee, 1 healer, 2 archer, 4 gunner, 8 mage); RACE_NO 1 human, 2 noachia, 3 amane
CREATE TABLE DATA_Heroes (
    SEQ INTEGER,
    ID INTEGER,
    PREFAB TEXT,
    ICON TEXT,
    ATTACK_EFFECT TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    CLASS INTEGER,
    RACE_NO INTEGER,
    RACE_ICON TEXT,
    RACE_DESC TEXT,
    JOB_NO INTEGER,
    JOB_ICON TEXT,
    JOB_DESC TEXT,
    NORMAL_MAX_LEVEL INTEGER,
    TRANS_MAX_LEVEL INTEGER,
    HP INTEGER,
    ATK INTEGER,
    CRI NUMERIC,
    CRI_RATE INTEGER,
    HP_WEIGHT INTEGER,
    ATK_WEIGHT INTEGER,
    CRI_WEIGHT INTEGER,
    CRIRATE_WEIGHT INTEGER,
    COLLIDER_RAGNE INTEGER,
    ATTACK_RANGE INTEGER,
    SPEED INTEGER,
    ATTACK_DELAY NUMERIC,
    REVIVAL_TIME INTEGER,
    GOLD_UNLOCK INTEGER,
    GOLD_LV INTEGER,
    TRANS_COST NUMERIC,
    SKILL_GROUPID INTEGER,
    TRANS_HP INTEGER,
    TRANS_ATK INTEGER,
    TRANS_GOLD_LV INTEGER,
    TRANS_ATK_WEIGHT INTEGER,
    TRANS_MAX_LV INTEGER,
    TRANS_COST_2ND NUMERIC,
    TRANS_ATK_2ND INTEGER,
    TRANS_GOLD_2ND INTEGER,
    TRANS_COST_3RD NUMERIC,
    TRANS_ATK_3RD INTEGER,
    TRANS_GOLD_3RD INTEGER,
    TRANS_COST_4TH NUMERIC,
    TRANS_ATK_4TH INTEGER,
    TRANS_GOLD_4TH INTEGER
);
INSERT INTO DATA_Heroes VALUES (1, 2001, 'Hero_2001', 'icon_hero_01', 'FX_SLASH', 'Knight', 'Knight', 0, 1, 'icon_race_human', 'Human', 0, 'icon_job_melee', 'Melee', 1000, 5000, 300, 4, 1.5, 5, 1, 1, 1, 1, 1, 2, 3, 1, 10, 10, 5, 1.1300e+34, 1001, 600, 40, 10, 1, 5000, 1.0940e+64, 400, 20, 7.9420e+93, 4000, 40, 5.1260e+123, 40000, 80);
INSERT INTO DATA_Heroes VALUES (2, 2002, 'Hero_2002', 'icon_hero_02', 'FX_ARROW', 'Archer', 'Archer', 2, 2, 'icon_race_noachia', 'Noachia', 2, 'icon_job_archer', 'Archer', 1000, 5000, 400, 12, 1.5, 5, 1, 1, 1, 1, 1, 10, 3, 1.2, 10, 250, 25, 5.6480e+34, 1002, 800, 120, 50, 1, 5000, 5.4700e+64, 1200, 100, 3.9710e+94, 12000, 200, 2.5630e+124, 120000, 400);
INSERT INTO DATA_Heroes VALUES (3, 2003, 'Hero_2003', 'icon_hero_03', 'FX_HEAL', 'Healer', 'Healer', 1, 3, 'icon_race_amane', 'Amane', 1, 'icon_job_healer', 'Healer', 1000, 5000, 500, 36, 1.5, 5, 1, 1, 1, 1, 1, 8, 3, 1.5, 10, 1250, 125, 2.8240e+35, 1003, 1000, 360, 250, 1, 5000, 2.7350e+65, 3600, 500, 1.9860e+95, 36000, 1000, 1.2810e+125, 360000, 2000);
INSERT INTO DATA_Heroes VALUES (4, 2004, 'Hero_2004', 'icon_hero_04', 'FX_SLASH', 'Warrior', 'Warrior', 0, 1, 'icon_race_human', 'Human', 0, 'icon_job_melee', 'Melee', 1000, 5000, 600, 108, 1.5, 5, 1, 1, 1, 1, 1, 2, 3, 1, 10, 6250, 625, 1.4120e+36, 1004, 1200, 1080, 1250, 1, 5000, 1.3670e+66, 10800, 2500, 9.9280e+95, 108000, 5000, 6.4070e+125, 1080000, 10000);
INSERT INTO DATA_Heroes VALUES (5, 2005, 'Hero_2005', 'icon_hero_05', 'FX_BULLET', 'Gunner', 'Gunner', 4, 2, 'icon_race_noachia', 'Noachia', 4, 'icon_job_gunner', 'Gunner', 1000, 5000, 700, 324, 1.5, 5, 1, 1, 1, 1, 1, 10, 3, 1.2, 10, 31250, 3125, 7.0600e+36, 1005, 1400, 3240, 6250, 1, 5000, 6.8370e+66, 32400, 12500, 4.9640e+96, 324000, 25000, 3.2030e+126, 3240000, 50000);
INSERT INTO DATA_Heroes VALUES (6, 2006, 'Hero_2006', 'icon_hero_06', 'FX_MAGIC_BOLT', 'Mage', 'Mage', 8, 3, 'icon_race_amane', 'Amane', 8, 'icon_job_mage', 'Mage', 1000, 5000, 800, 972, 1.5, 5, 1, 1, 1, 1, 1, 9, 3, 1.5, 10, 156250, 15625, 3.5300e+37, 1006, 1600, 9720, 31250, 1, 5000, 3.4180e+67, 97200, 62500, 2.4820e+97, 972000, 125000, 1.6020e+127, 9720000, 250000);
INSERT INTO DATA_Heroes VALUES (7, 2007, 'Hero_2007', 'icon_hero_07', 'FX_SLASH', 'Lancer', 'Lancer', 0, 2, 'icon_race_noachia', 'Noachia', 0, 'icon_job_melee', 'Melee', 1000, 5000, 900, 2916, 1.5, 5, 1, 1, 1, 1, 1, 3, 3, 1, 10, 781250, 78125, 1.7650e+38, 1007, 1800, 29160, 156250, 1, 5000, 1.7090e+68, 291600, 312500, 1.2410e+98, 2916000, 625000, 8.0090e+127, 29160000, 1250000);
INSERT INTO DATA_Heroes VALUES (8, 2008, 'Hero_2008', 'icon_hero_08', 'FX_ARROW', 'Ranger', 'Ranger', 2, 1, 'icon_race_human', 'Human', 2, 'icon_job_archer', 'Archer', 1000, 5000, 1000, 8748, 1.5, 5, 1, 1, 1, 1, 1, 10, 3, 1.2, 10, 3906250, 390625, 8.8250e+38, 1008, 2000, 87480, 781250, 1, 5000, 8.5460e+68, 874800, 1562500, 6.2050e+98, 8748000, 3125000, 4.0040e+128, 87480000, 6250000);
INSERT INTO DATA_Heroes VALUES (9, 2009, 'Hero_2009', 'icon_hero_09', 'FX_SLASH', 'Monk', 'Monk', 0, 3, 'icon_race_amane', 'Amane', 0, 'icon_job_melee', 'Melee', 1000, 5000, 1100, 26244, 1.5, 5, 1, 1, 1, 1, 1, 2, 3, 0.8, 10, 19531250, 1953125, 4.4130e+39, 1009, 2200, 262440, 3906250, 1, 5000, 4.2730e+69, 2624400, 7812500, 3.1030e+99, 26244000, 15625000, 2.0020e+129, 262440000, 31250000);
INSERT INTO DATA_Heroes VALUES (10, 2010, 'Hero_2010', 'icon_hero_10', 'FX_HEAL', 'Priest', 'Priest', 1, 1, 'icon_race_human', 'Human', 1, 'icon_job_healer', 'Healer', 1000, 5000, 1200, 78732, 1.5, 5, 1, 1, 1, 1, 1, 8, 3, 1.5, 10, 97656250, 9765625, 2.2060e+40, 1010, 2400, 787320, 19531250, 1, 5000, 2.1370e+70, 7873200, 39062500, 1.5510e+100, 78732000, 78125000, 1.0010e+130, 787320000, 156250000);
INSERT INTO DATA_Heroes VALUES (11, 2011, 'Hero_2011', 'icon_hero_11', 'FX_MAGIC_FIELD', 'Sorcerer', 'Sorcerer', 8, 2, 'icon_race_noachia', 'Noachia', 8, 'icon_job_mage', 'Mage', 1000, 5000, 1300, 236196, 1.5, 5, 1, 1, 1, 1, 1, 9, 3, 2, 10, 488281250, 48828125, 1.1030e+41, 1011, 2600, 2361960, 97656250, 1, 5000, 1.0680e+71, 23619600, 195312500, 7.7560e+100, 236196000, 390625000, 5.0050e+130, 2361960000, 781250000);
INSERT INTO DATA_Heroes VALUES (12, 2012, 'Hero_2012', 'icon_hero_12', 'FX_SLASH', 'Paladin', 'Paladin', 0, 3, 'icon_race_amane', 'Amane', 0, 'icon_job_melee', 'Melee', 1000, 5000, 1400, 708588, 1.5, 5, 1, 1, 1, 1, 1, 2, 3, 1, 10, 2441406250, 244140625, 5.5160e+41, 1012, 2800, 7085880, 488281250, 1, 5000, 5.3410e+71, 70858800, 976562500, 3.8780e+101, 708588000, 1953125000, 2.5030e+131, 7085880000, 3906250000);

-- DATA_Heroes_hero_skill: TYPE_NO = HERO_SKILL_BUFF_TYPE (1 tap, 2 this hero, 3 all heroes, 4 human, 5 noachia, 6 amane, 10 enemy gold, 11 treasure box, 12 rebirth coin); STATE_NO = BUFF_STATE slot + 1
CREATE TABLE DATA_Heroes_hero_skill (
    SEQ INTEGER,
    ID INTEGER,
    TYPE_NO INTEGER,
    TYPE_DESC TEXT,
    STATE_NO INTEGER,
    STATE_DESC TEXT,
    INFO_K TEXT,
    INFO_E TEXT,
    ICON TEXT,
    NAME_K TEXT,
    NAME_E TEXT
);
INSERT INTO DATA_Heroes_hero_skill VALUES (1, 5001, 2, 'THE', 2, 'ATK', '% attack of this hero', '% attack of this hero', 'icon_pskill_atk', 'Own Strength', 'Own Strength');
INSERT INTO DATA_Heroes_hero_skill VALUES (2, 5002, 3, 'HEROES', 2, 'ATK', '% attack of all heroes', '% attack of all heroes', 'icon_pskill_team', 'Battle Order', 'Battle Order');
INSERT INTO DATA_Heroes_hero_skill VALUES (3, 5003, 1, 'TAP', 2, 'ATK', '% tap damage', '% tap damage', 'icon_pskill_tap', 'Sharp Blade', 'Sharp Blade');
INSERT INTO DATA_Heroes_hero_skill VALUES (4, 5004, 1, 'TAP', 3, 'CRI', '% tap critical damage', '% tap critical damage', 'icon_pskill_cri', 'Deep Cut', 'Deep Cut');
INSERT INTO DATA_Heroes_hero_skill VALUES (5, 5005, 1, 'TAP', 4, 'CRI_RATE', '% tap critical chance', '% tap critical chance', 'icon_pskill_crirate', 'Keen Eye', 'Keen Eye');
INSERT INTO DATA_Heroes_hero_skill VALUES (6, 5006, 4, 'HUMAN', 2, 'ATK', '% attack of human heroes', '% attack of human heroes', 'icon_pskill_human', 'Human Pride', 'Human Pride');
INSERT INTO DATA_Heroes_hero_skill VALUES (7, 5007, 5, 'NOACHIA', 2, 'ATK', '% attack of noachia heroes', '% attack of noachia heroes', 'icon_pskill_noachia', 'Noachia Pride', 'Noachia Pride');
INSERT INTO DATA_Heroes_hero_skill VALUES (8, 5008, 6, 'AMANE', 2, 'ATK', '% attack of amane heroes', '% attack of amane heroes', 'icon_pskill_amane', 'Amane Pride', 'Amane Pride');
INSERT INTO DATA_Heroes_hero_skill VALUES (9, 5009, 10, 'ENYEMY_GOLD', 10, 'ENEMY_GOLD', '% gold from enemies', '% gold from enemies', 'icon_pskill_gold', 'Treasure Hunter', 'Treasure Hunter');
INSERT INTO DATA_Heroes_hero_skill VALUES (10, 5010, 11, 'TREASURE_BOX', 11, 'TREASUER_BOX', '% treasure box reward', '% treasure box reward', 'icon_pskill_box', 'Lucky Find', 'Lucky Find');
INSERT INTO DATA_Heroes_hero_skill VALUES (11, 5011, 12, 'REBIRTH_COIN', 12, 'REBIRTH_COIN', '% rebirth garnets', '% rebirth garnets', 'icon_pskill_rebirth', 'Second Life', 'Second Life');
INSERT INTO DATA_Heroes_hero_skill VALUES (12, 5012, 2, 'THE', 1, 'HP', '% HP of this hero', '% HP of this hero', 'icon_pskill_hp', 'Tough Skin', 'Tough Skin');
INSERT INTO DATA_Heroes_hero_skill VALUES (13, 5013, 3, 'HEROES', 1, 'HP', '% HP of all heroes', '% HP of all heroes', 'icon_pskill_teamhp', 'Shield Wall', 'Shield Wall');
INSERT INTO DATA_Heroes_hero_skill VALUES (14, 5014, 3, 'HEROES', 9, 'LEVELUP_GOLD', '% lower hero level-up cost', '% lower hero level-up cost', 'icon_pskill_lvgold', 'Good Teacher', 'Good Teacher');

-- DATA_Heroes_hero_skill_info: 8 passive skills per hero, GROUP_ID = HEROES.SKILL_GROUPID, in UNLOCK_LV order; VALUE_* in 1/100 percent (shown /100)
CREATE TABLE DATA_Heroes_hero_skill_info (
    SEQ INTEGER,
    GROUP_ID INTEGER,
    ID INTEGER,
    UNLOCK_LV INTEGER,
    VALUE_NORMAL INTEGER,
    VALUE_TRANS INTEGER,
    GOLD_NORMAL INTEGER,
    GOLD_TRANS INTEGER
);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (1, 1001, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (2, 1001, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (3, 1001, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (4, 1001, 5006, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (5, 1001, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (6, 1001, 5004, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (7, 1001, 5009, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (8, 1001, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (9, 1002, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (10, 1002, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (11, 1002, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (12, 1002, 5007, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (13, 1002, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (14, 1002, 5005, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (15, 1002, 5010, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (16, 1002, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (17, 1003, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (18, 1003, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (19, 1003, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (20, 1003, 5008, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (21, 1003, 5012, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (22, 1003, 5004, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (23, 1003, 5014, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (24, 1003, 5013, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (25, 1004, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (26, 1004, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (27, 1004, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (28, 1004, 5006, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (29, 1004, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (30, 1004, 5005, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (31, 1004, 5011, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (32, 1004, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (33, 1005, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (34, 1005, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (35, 1005, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (36, 1005, 5007, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (37, 1005, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (38, 1005, 5004, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (39, 1005, 5009, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (40, 1005, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (41, 1006, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (42, 1006, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (43, 1006, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (44, 1006, 5008, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (45, 1006, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (46, 1006, 5005, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (47, 1006, 5010, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (48, 1006, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (49, 1007, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (50, 1007, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (51, 1007, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (52, 1007, 5007, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (53, 1007, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (54, 1007, 5004, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (55, 1007, 5014, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (56, 1007, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (57, 1008, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (58, 1008, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (59, 1008, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (60, 1008, 5006, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (61, 1008, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (62, 1008, 5005, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (63, 1008, 5011, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (64, 1008, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (65, 1009, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (66, 1009, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (67, 1009, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (68, 1009, 5008, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (69, 1009, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (70, 1009, 5004, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (71, 1009, 5009, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (72, 1009, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (73, 1010, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (74, 1010, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (75, 1010, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (76, 1010, 5006, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (77, 1010, 5012, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (78, 1010, 5005, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (79, 1010, 5010, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (80, 1010, 5013, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (81, 1011, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (82, 1011, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (83, 1011, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (84, 1011, 5007, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (85, 1011, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (86, 1011, 5004, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (87, 1011, 5014, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (88, 1011, 5002, 1000, 3000, 6000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (89, 1012, 5001, 10, 5000, 10000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (90, 1012, 5003, 25, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (91, 1012, 5002, 50, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (92, 1012, 5008, 100, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (93, 1012, 5001, 200, 10000, 20000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (94, 1012, 5005, 400, 1000, 2000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (95, 1012, 5011, 800, 2000, 4000, 0, 0);
INSERT INTO DATA_Heroes_hero_skill_info VALUES (96, 1012, 5002, 1000, 3000, 6000, 0, 0);

-- DATA_Heroes_hero_weight: not read by the scripts
CREATE TABLE DATA_Heroes_hero_weight (
    SEQ INTEGER,
    RACEJOB_NO INTEGER,
    RACEJOB_ICON TEXT,
    RACEJOB_DESC TEXT,
    HP_WEIGHT INTEGER,
    ATK_WEIGHT INTEGER,
    CRI_WEIGHT INTEGER,
    CRIRATE_WEIGHT INTEGER
);
INSERT INTO DATA_Heroes_hero_weight VALUES (1, 1, 'icon_race_human', 'Human', 1, 1, 1, 1);
INSERT INTO DATA_Heroes_hero_weight VALUES (2, 2, 'icon_race_noachia', 'Noachia', 1, 1, 1, 1);
INSERT INTO DATA_Heroes_hero_weight VALUES (3, 3, 'icon_race_amane', 'Amane', 1, 1, 1, 1);

-- DATA_Heroes_levelup: not read by the scripts
CREATE TABLE DATA_Heroes_levelup (
    LV INTEGER,
    HP_BASE INTEGER,
    ATAK_BASE INTEGER,
    CRI_BASE NUMERIC,
    CRIRATE_BASE INTEGER,
    GOLD_BASE INTEGER
);
INSERT INTO DATA_Heroes_levelup VALUES (1, 300, 4, 1.5, 5, 5);

-- DATA_Relics: option values in 1/100 percent (shown /100): value at level 1 plus ROPTION_LV per further level; COST_* in garnets
CREATE TABLE DATA_Relics (
    SEQ INTEGER,
    ID INTEGER,
    ICON TEXT,
    PREFIX_K TEXT,
    PREFIX_E TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    MAX_LV INTEGER,
    COST_UNLOCK INTEGER,
    COST_LV INTEGER,
    ROPTION_ID_1 INTEGER,
    ROPTION_VALUE_1 INTEGER,
    ROPTION_LV_1 INTEGER,
    ROPTION_ID_2 INTEGER,
    ROPTION_VALUE_2 INTEGER,
    ROPTION_LV_2 INTEGER,
    SET_ID INTEGER,
    SET_SCORE INTEGER,
    LIST_RATE INTEGER
);
INSERT INTO DATA_Relics VALUES (1, 4001, 'icon_relic_01', 'Bright', 'Bright', 'Sword of Dawn', 'Sword of Dawn', 50, 10, 5, 3001, 500, 100, 3006, 500, 100, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (2, 4002, 'icon_relic_02', 'Proud', 'Proud', 'Banner of Valor', 'Banner of Valor', 50, 15, 7, 3002, 500, 100, 3008, 1000, 200, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (3, 4003, 'icon_relic_03', 'Royal', 'Royal', 'Crown of Men', 'Crown of Men', 50, 20, 9, 3003, 1000, 200, 3018, 300, 50, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (4, 4004, 'icon_relic_04', 'Wild', 'Wild', 'Noachia Totem', 'Noachia Totem', 50, 25, 11, 3004, 1000, 200, 3009, 500, 100, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (5, 4005, 'icon_relic_05', 'Clear', 'Clear', 'Amane Mirror', 'Amane Mirror', 50, 30, 13, 3005, 1000, 200, 3007, 500, 100, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (6, 4006, 'icon_relic_06', 'Golden', 'Golden', 'Golden Idol', 'Golden Idol', 50, 35, 15, 3009, 1000, 200, 3015, 1000, 200, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (7, 4007, 'icon_relic_07', 'Lucky', 'Lucky', 'Lucky Coin', 'Lucky Coin', 50, 40, 17, 3013, 100, 20, 3014, 100, 20, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (8, 4008, 'icon_relic_08', 'Brave', 'Brave', 'Giant Slayer', 'Giant Slayer', 50, 45, 19, 3011, 500, 100, 3012, 300, 50, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (9, 4009, 'icon_relic_09', 'Old', 'Old', 'Treasure Map', 'Treasure Map', 50, 50, 21, 3010, 500, 100, 3017, 500, 100, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (10, 4010, 'icon_relic_10', 'Burning', 'Burning', 'Phoenix Feather', 'Phoenix Feather', 50, 55, 23, 3016, 500, 100, 3002, 300, 50, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (11, 4011, 'icon_relic_11', 'Loud', 'Loud', 'War Drum', 'War Drum', 50, 60, 25, 3001, 1000, 200, 3002, 1000, 200, 0, 1, 100);
INSERT INTO DATA_Relics VALUES (12, 4012, 'icon_relic_12', 'Wise', 'Wise', 'Sage Stone', 'Sage Stone', 50, 65, 27, 3017, 300, 50, 3018, 500, 100, 0, 1, 100);

-- DATA_Relics_option: TYPE_NO = RELIC_BUFF_TYPE; STATE_NO = BUFF_STATE slot + 1 (relicBuff uses STATE_NO - 1)
CREATE TABLE DATA_Relics_option (
    SEQ INTEGER,
    ID INTEGER,
    TYPE_NO INTEGER,
    TYPE_DESC TEXT,
    STATE_NO INTEGER,
    STATE_DESC TEXT,
    DESC_K TEXT,
    DESC_E TEXT
);
INSERT INTO DATA_Relics_option VALUES (1, 3001, 1, 'TAP', 2, 'ATK', '% tap damage', '% tap damage');
INSERT INTO DATA_Relics_option VALUES (2, 3002, 2, 'HEROES', 2, 'ATK', '% attack of all heroes', '% attack of all heroes');
INSERT INTO DATA_Relics_option VALUES (3, 3003, 3, 'HUMAN', 2, 'ATK', '% attack of human heroes', '% attack of human heroes');
INSERT INTO DATA_Relics_option VALUES (4, 3004, 4, 'NOACHIA', 2, 'ATK', '% attack of noachia heroes', '% attack of noachia heroes');
INSERT INTO DATA_Relics_option VALUES (5, 3005, 5, 'AMANE', 2, 'ATK', '% attack of amane heroes', '% attack of amane heroes');
INSERT INTO DATA_Relics_option VALUES (6, 3006, 1, 'TAP', 3, 'CRI', '% tap critical damage', '% tap critical damage');
INSERT INTO DATA_Relics_option VALUES (7, 3007, 1, 'TAP', 4, 'CRI_RATE', '% tap critical chance', '% tap critical chance');
INSERT INTO DATA_Relics_option VALUES (8, 3008, 2, 'HEROES', 1, 'HP', '% HP of all heroes', '% HP of all heroes');
INSERT INTO DATA_Relics_option VALUES (9, 3009, 9, 'ENYEMY_GOLD', 10, 'ENEMY_GOLD', '% gold from enemies', '% gold from enemies');
INSERT INTO DATA_Relics_option VALUES (10, 3010, 10, 'TREASURE_BOX', 11, 'TREASUER_BOX', '% treasure box reward', '% treasure box reward');
INSERT INTO DATA_Relics_option VALUES (11, 3011, 12, 'ENEMY_HP', 21, 'BOSS_HP', '% lower boss HP', '% lower boss HP');
INSERT INTO DATA_Relics_option VALUES (12, 3012, 12, 'ENEMY_HP', 22, 'NORMAL_HP', '% lower enemy HP', '% lower enemy HP');
INSERT INTO DATA_Relics_option VALUES (13, 3013, 15, 'GOLD_ENEMY', 18, 'GOLD_ENEMY_APPEAR', '% gold monster chance', '% gold monster chance');
INSERT INTO DATA_Relics_option VALUES (14, 3014, 15, 'GOLD_ENEMY', 19, 'GOLD_ENEMY_RETENTION', '% gold monster time', '% gold monster time');
INSERT INTO DATA_Relics_option VALUES (15, 3015, 15, 'GOLD_ENEMY', 20, 'GOLD_ENEMY_REWARD', '% gold monster reward', '% gold monster reward');
INSERT INTO DATA_Relics_option VALUES (16, 3016, 11, 'REBIRTH_COIN', 25, 'REBIRTH_STAGE', '% rebirth garnets from stage', '% rebirth garnets from stage');
INSERT INTO DATA_Relics_option VALUES (17, 3017, 1, 'TAP', 7, 'UNLOCK_GOLD', '% lower skill cost', '% lower skill cost');
INSERT INTO DATA_Relics_option VALUES (18, 3018, 2, 'HEROES', 9, 'LEVELUP_GOLD', '% lower hero level-up cost', '% lower hero level-up cost');

-- DATA_Relics_option_set: not read by the scripts
CREATE TABLE DATA_Relics_option_set (
    SEQ INTEGER,
    ID INTEGER,
    PREFIX_K TEXT,
    PREFIX_E TEXT,
    ROPTION_ID_1 INTEGER,
    ROPTION_TYPE_1 INTEGER,
    ROPTION_STATE_1 INTEGER,
    ROPTION_VALUE_1 INTEGER,
    ROPTION_ID_2 INTEGER,
    ROPTION_TYPE_2 INTEGER,
    ROPTION_STATE_2 INTEGER,
    ROPTION_VALUE_2 INTEGER
);
INSERT INTO DATA_Relics_option_set VALUES (1, 1, 'Set', 'Set', 3001, 1, 2, 100, 3002, 2, 2, 100);

-- DATA_Equipment: rows 3h+1..3h+3 belong to hero h+1 (CHAR); option values as relics: level-1 value plus EOPTION_LV per level
CREATE TABLE DATA_Equipment (
    SEQ INTEGER,
    ID INTEGER,
    ICON TEXT,
    CHAR INTEGER,
    NAME_K TEXT,
    NAME_E TEXT,
    RATE INTEGER,
    EOPTION_ID_1 INTEGER,
    EOPTION_VALUE_1 INTEGER,
    EOPTION_LV_1 INTEGER,
    EOPTION_MAX_LV_1 INTEGER,
    EOPTION_ID_2 INTEGER,
    EOPTION_VALUE_2 INTEGER,
    EOPTION_LV_2 INTEGER,
    EOPTION_MAX_LV_2 INTEGER
);
INSERT INTO DATA_Equipment VALUES (1, 6001, 'icon_equip_01_weapon', 1, 'Knight Weapon', 'Knight Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (2, 6002, 'icon_equip_01_armor', 1, 'Knight Armor', 'Knight Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (3, 6003, 'icon_equip_01_ring', 1, 'Knight Ring', 'Knight Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (4, 6004, 'icon_equip_02_weapon', 2, 'Archer Weapon', 'Archer Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (5, 6005, 'icon_equip_02_armor', 2, 'Archer Armor', 'Archer Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (6, 6006, 'icon_equip_02_ring', 2, 'Archer Ring', 'Archer Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (7, 6007, 'icon_equip_03_weapon', 3, 'Healer Weapon', 'Healer Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (8, 6008, 'icon_equip_03_armor', 3, 'Healer Armor', 'Healer Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (9, 6009, 'icon_equip_03_ring', 3, 'Healer Ring', 'Healer Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (10, 6010, 'icon_equip_04_weapon', 4, 'Warrior Weapon', 'Warrior Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (11, 6011, 'icon_equip_04_armor', 4, 'Warrior Armor', 'Warrior Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (12, 6012, 'icon_equip_04_ring', 4, 'Warrior Ring', 'Warrior Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (13, 6013, 'icon_equip_05_weapon', 5, 'Gunner Weapon', 'Gunner Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (14, 6014, 'icon_equip_05_armor', 5, 'Gunner Armor', 'Gunner Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (15, 6015, 'icon_equip_05_ring', 5, 'Gunner Ring', 'Gunner Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (16, 6016, 'icon_equip_06_weapon', 6, 'Mage Weapon', 'Mage Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (17, 6017, 'icon_equip_06_armor', 6, 'Mage Armor', 'Mage Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (18, 6018, 'icon_equip_06_ring', 6, 'Mage Ring', 'Mage Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (19, 6019, 'icon_equip_07_weapon', 7, 'Lancer Weapon', 'Lancer Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (20, 6020, 'icon_equip_07_armor', 7, 'Lancer Armor', 'Lancer Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (21, 6021, 'icon_equip_07_ring', 7, 'Lancer Ring', 'Lancer Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (22, 6022, 'icon_equip_08_weapon', 8, 'Ranger Weapon', 'Ranger Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (23, 6023, 'icon_equip_08_armor', 8, 'Ranger Armor', 'Ranger Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (24, 6024, 'icon_equip_08_ring', 8, 'Ranger Ring', 'Ranger Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (25, 6025, 'icon_equip_09_weapon', 9, 'Monk Weapon', 'Monk Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (26, 6026, 'icon_equip_09_armor', 9, 'Monk Armor', 'Monk Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (27, 6027, 'icon_equip_09_ring', 9, 'Monk Ring', 'Monk Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (28, 6028, 'icon_equip_10_weapon', 10, 'Priest Weapon', 'Priest Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (29, 6029, 'icon_equip_10_armor', 10, 'Priest Armor', 'Priest Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (30, 6030, 'icon_equip_10_ring', 10, 'Priest Ring', 'Priest Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (31, 6031, 'icon_equip_11_weapon', 11, 'Sorcerer Weapon', 'Sorcerer Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (32, 6032, 'icon_equip_11_armor', 11, 'Sorcerer Armor', 'Sorcerer Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (33, 6033, 'icon_equip_11_ring', 11, 'Sorcerer Ring', 'Sorcerer Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (34, 6034, 'icon_equip_12_weapon', 12, 'Paladin Weapon', 'Paladin Weapon', 100, 7001, 1000, 200, 50, 7005, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (35, 6035, 'icon_equip_12_armor', 12, 'Paladin Armor', 'Paladin Armor', 100, 7002, 1000, 200, 50, 7004, 500, 100, 50);
INSERT INTO DATA_Equipment VALUES (36, 6036, 'icon_equip_12_ring', 12, 'Paladin Ring', 'Paladin Ring', 100, 7003, 1000, 100, 50, 7006, 500, 100, 50);

-- DATA_Equipment_option: TYPE_NO = HERO_SKILL_BUFF_TYPE; STATE_NO = BUFF_STATE slot + 1 (STATE_NO 6 = attack delay, shown /1000)
CREATE TABLE DATA_Equipment_option (
    SEQ INTEGER,
    ID INTEGER,
    TYPE_NO INTEGER,
    TYPE_DESC TEXT,
    STATE_NO INTEGER,
    STATE_DESC TEXT,
    DESC_K TEXT,
    DESC_E TEXT
);
INSERT INTO DATA_Equipment_option VALUES (1, 7001, 2, 'THE', 2, 'ATK', '% attack of this hero', '% attack of this hero');
INSERT INTO DATA_Equipment_option VALUES (2, 7002, 2, 'THE', 1, 'HP', '% HP of this hero', '% HP of this hero');
INSERT INTO DATA_Equipment_option VALUES (3, 7003, 2, 'THE', 6, 'ATTACK_DELAY', '% attack speed of this hero', '% attack speed of this hero');
INSERT INTO DATA_Equipment_option VALUES (4, 7004, 2, 'THE', 4, 'CRI_RATE', '% critical chance of this hero', '% critical chance of this hero');
INSERT INTO DATA_Equipment_option VALUES (5, 7005, 1, 'TAP', 2, 'ATK', '% tap damage', '% tap damage');
INSERT INTO DATA_Equipment_option VALUES (6, 7006, 10, 'ENYEMY_GOLD', 10, 'ENEMY_GOLD', '% gold from enemies', '% gold from enemies');

-- DATA_enemy: Seq = row position; CLASS = Constant.UNIT_KIND (0 melee, 2 archer); Size 1 = boss (large list)
CREATE TABLE DATA_enemy (
    Seq INTEGER,
    ID INTEGER,
    Enemy_Prefab TEXT,
    ATTACK_EFFECT TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    COLLIDER_RANGE INTEGER,
    ATTACK_RANGE INTEGER,
    SPEED INTEGER,
    ATTACK_DELAY NUMERIC,
    CLASS INTEGER,
    Size INTEGER
);
INSERT INTO DATA_enemy VALUES (1, 2001, 'Enemy_Goblin', 'FX_ENEMY_MELEE', 'Goblin', 'Goblin', 1, 2, 3, 1.5, 0, 0);
INSERT INTO DATA_enemy VALUES (2, 2002, 'Enemy_Orc', 'FX_ENEMY_MELEE', 'Orc', 'Orc', 1, 2, 3, 1.5, 0, 0);
INSERT INTO DATA_enemy VALUES (3, 2003, 'Enemy_Skeleton_Archer', 'FX_ENEMY_ARROW', 'Skeleton Archer', 'Skeleton Archer', 1, 10, 3, 2, 2, 0);
INSERT INTO DATA_enemy VALUES (4, 2004, 'Enemy_Wolf', 'FX_ENEMY_MELEE', 'Wolf', 'Wolf', 1, 2, 3, 1.2, 0, 0);
INSERT INTO DATA_enemy VALUES (5, 2005, 'Enemy_Bandit', 'FX_ENEMY_MELEE', 'Bandit', 'Bandit', 1, 2, 3, 1.5, 0, 0);
INSERT INTO DATA_enemy VALUES (6, 2006, 'Enemy_Dark_Archer', 'FX_ENEMY_ARROW', 'Dark Archer', 'Dark Archer', 1, 10, 3, 2, 2, 0);
INSERT INTO DATA_enemy VALUES (7, 2007, 'Enemy_Golem', 'FX_ENEMY_MELEE', 'Golem', 'Golem', 1, 2, 3, 2, 0, 0);
INSERT INTO DATA_enemy VALUES (8, 2008, 'Enemy_Imp', 'FX_ENEMY_ARROW', 'Imp', 'Imp', 1, 9, 3, 1.8, 2, 0);
INSERT INTO DATA_enemy VALUES (9, 2101, 'Boss_1044', 'FX_BOSS', 'Ogre King', 'Ogre King', 2, 3, 3, 2, 0, 1);
INSERT INTO DATA_enemy VALUES (10, 2102, 'Boss_Troll', 'FX_BOSS', 'Troll Chief', 'Troll Chief', 2, 3, 3, 2, 0, 1);
INSERT INTO DATA_enemy VALUES (11, 2103, 'Boss_Dragon', 'FX_BOSS', 'Red Dragon', 'Red Dragon', 2, 3, 3, 2, 0, 1);
INSERT INTO DATA_enemy VALUES (12, 2104, 'Boss_Lich', 'FX_BOSS', 'Lich Lord', 'Lich Lord', 2, 3, 3, 2, 0, 1);
INSERT INTO DATA_enemy VALUES (13, 2201, 'Enemy_Gold_Goblin', 'FX_ENEMY_MELEE', 'Gold Goblin', 'Gold Goblin', 1, 2, 3, 1.5, 0, 0);

-- DATA_Stage_enemy_random: enemy lists: RND_ID 6001tt001 = normal waves of theme tt, 6001tt002 = its bosses, 600501006 = gold monster
CREATE TABLE DATA_Stage_enemy_random (
    SEQ INTEGER,
    RND_ID TEXT,
    Enemy_ID INTEGER,
    RND_VALUE INTEGER,
    MAP_DESC TEXT
);
INSERT INTO DATA_Stage_enemy_random VALUES (1, '600101001', 2001, 100, 'Green Field');
INSERT INTO DATA_Stage_enemy_random VALUES (2, '600101001', 2002, 100, 'Green Field');
INSERT INTO DATA_Stage_enemy_random VALUES (3, '600101001', 2003, 100, 'Green Field');
INSERT INTO DATA_Stage_enemy_random VALUES (4, '600101002', 2101, 100, 'Green Field boss');
INSERT INTO DATA_Stage_enemy_random VALUES (5, '600102001', 2004, 100, 'Dark Forest');
INSERT INTO DATA_Stage_enemy_random VALUES (6, '600102001', 2005, 100, 'Dark Forest');
INSERT INTO DATA_Stage_enemy_random VALUES (7, '600102001', 2003, 100, 'Dark Forest');
INSERT INTO DATA_Stage_enemy_random VALUES (8, '600102002', 2102, 100, 'Dark Forest boss');
INSERT INTO DATA_Stage_enemy_random VALUES (9, '600103001', 2006, 100, 'Bone Desert');
INSERT INTO DATA_Stage_enemy_random VALUES (10, '600103001', 2007, 100, 'Bone Desert');
INSERT INTO DATA_Stage_enemy_random VALUES (11, '600103001', 2001, 100, 'Bone Desert');
INSERT INTO DATA_Stage_enemy_random VALUES (12, '600103002', 2103, 100, 'Bone Desert boss');
INSERT INTO DATA_Stage_enemy_random VALUES (13, '600104001', 2008, 100, 'Frozen Peak');
INSERT INTO DATA_Stage_enemy_random VALUES (14, '600104001', 2002, 100, 'Frozen Peak');
INSERT INTO DATA_Stage_enemy_random VALUES (15, '600104001', 2006, 100, 'Frozen Peak');
INSERT INTO DATA_Stage_enemy_random VALUES (16, '600104002', 2104, 100, 'Frozen Peak boss');
INSERT INTO DATA_Stage_enemy_random VALUES (17, '600105001', 2005, 100, 'Fire Cave');
INSERT INTO DATA_Stage_enemy_random VALUES (18, '600105001', 2007, 100, 'Fire Cave');
INSERT INTO DATA_Stage_enemy_random VALUES (19, '600105001', 2008, 100, 'Fire Cave');
INSERT INTO DATA_Stage_enemy_random VALUES (20, '600105002', 2101, 100, 'Fire Cave boss');
INSERT INTO DATA_Stage_enemy_random VALUES (21, '600105002', 2103, 100, 'Fire Cave boss');
INSERT INTO DATA_Stage_enemy_random VALUES (22, '600501006', 2201, 100, 'gold monster');

-- DATA_Stage_map: one row per 10 stages (row = Constant.GetStage()); SCENE = scene to load
CREATE TABLE DATA_Stage_map (
    SEQ INTEGER,
    ID INTEGER,
    NAME_K TEXT,
    NAME_E TEXT,
    EN_RND_ID TEXT,
    BOSS_ID TEXT,
    SCENE TEXT
);
INSERT INTO DATA_Stage_map VALUES (1, 700001, 'Green Field 1', 'Green Field 1', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (2, 700002, 'Dark Forest 2', 'Dark Forest 2', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (3, 700003, 'Bone Desert 3', 'Bone Desert 3', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (4, 700004, 'Frozen Peak 4', 'Frozen Peak 4', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (5, 700005, 'Fire Cave 5', 'Fire Cave 5', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (6, 700006, 'Green Field 6', 'Green Field 6', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (7, 700007, 'Dark Forest 7', 'Dark Forest 7', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (8, 700008, 'Bone Desert 8', 'Bone Desert 8', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (9, 700009, 'Frozen Peak 9', 'Frozen Peak 9', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (10, 700010, 'Fire Cave 10', 'Fire Cave 10', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (11, 700011, 'Green Field 11', 'Green Field 11', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (12, 700012, 'Dark Forest 12', 'Dark Forest 12', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (13, 700013, 'Bone Desert 13', 'Bone Desert 13', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (14, 700014, 'Frozen Peak 14', 'Frozen Peak 14', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (15, 700015, 'Fire Cave 15', 'Fire Cave 15', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (16, 700016, 'Green Field 16', 'Green Field 16', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (17, 700017, 'Dark Forest 17', 'Dark Forest 17', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (18, 700018, 'Bone Desert 18', 'Bone Desert 18', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (19, 700019, 'Frozen Peak 19', 'Frozen Peak 19', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (20, 700020, 'Fire Cave 20', 'Fire Cave 20', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (21, 700021, 'Green Field 21', 'Green Field 21', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (22, 700022, 'Dark Forest 22', 'Dark Forest 22', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (23, 700023, 'Bone Desert 23', 'Bone Desert 23', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (24, 700024, 'Frozen Peak 24', 'Frozen Peak 24', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (25, 700025, 'Fire Cave 25', 'Fire Cave 25', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (26, 700026, 'Green Field 26', 'Green Field 26', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (27, 700027, 'Dark Forest 27', 'Dark Forest 27', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (28, 700028, 'Bone Desert 28', 'Bone Desert 28', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (29, 700029, 'Frozen Peak 29', 'Frozen Peak 29', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (30, 700030, 'Fire Cave 30', 'Fire Cave 30', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (31, 700031, 'Green Field 31', 'Green Field 31', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (32, 700032, 'Dark Forest 32', 'Dark Forest 32', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (33, 700033, 'Bone Desert 33', 'Bone Desert 33', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (34, 700034, 'Frozen Peak 34', 'Frozen Peak 34', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (35, 700035, 'Fire Cave 35', 'Fire Cave 35', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (36, 700036, 'Green Field 36', 'Green Field 36', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (37, 700037, 'Dark Forest 37', 'Dark Forest 37', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (38, 700038, 'Bone Desert 38', 'Bone Desert 38', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (39, 700039, 'Frozen Peak 39', 'Frozen Peak 39', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (40, 700040, 'Fire Cave 40', 'Fire Cave 40', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (41, 700041, 'Green Field 41', 'Green Field 41', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (42, 700042, 'Dark Forest 42', 'Dark Forest 42', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (43, 700043, 'Bone Desert 43', 'Bone Desert 43', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (44, 700044, 'Frozen Peak 44', 'Frozen Peak 44', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (45, 700045, 'Fire Cave 45', 'Fire Cave 45', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (46, 700046, 'Green Field 46', 'Green Field 46', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (47, 700047, 'Dark Forest 47', 'Dark Forest 47', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (48, 700048, 'Bone Desert 48', 'Bone Desert 48', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (49, 700049, 'Frozen Peak 49', 'Frozen Peak 49', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (50, 700050, 'Fire Cave 50', 'Fire Cave 50', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (51, 700051, 'Green Field 51', 'Green Field 51', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (52, 700052, 'Dark Forest 52', 'Dark Forest 52', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (53, 700053, 'Bone Desert 53', 'Bone Desert 53', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (54, 700054, 'Frozen Peak 54', 'Frozen Peak 54', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (55, 700055, 'Fire Cave 55', 'Fire Cave 55', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (56, 700056, 'Green Field 56', 'Green Field 56', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (57, 700057, 'Dark Forest 57', 'Dark Forest 57', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (58, 700058, 'Bone Desert 58', 'Bone Desert 58', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (59, 700059, 'Frozen Peak 59', 'Frozen Peak 59', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (60, 700060, 'Fire Cave 60', 'Fire Cave 60', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (61, 700061, 'Green Field 61', 'Green Field 61', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (62, 700062, 'Dark Forest 62', 'Dark Forest 62', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (63, 700063, 'Bone Desert 63', 'Bone Desert 63', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (64, 700064, 'Frozen Peak 64', 'Frozen Peak 64', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (65, 700065, 'Fire Cave 65', 'Fire Cave 65', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (66, 700066, 'Green Field 66', 'Green Field 66', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (67, 700067, 'Dark Forest 67', 'Dark Forest 67', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (68, 700068, 'Bone Desert 68', 'Bone Desert 68', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (69, 700069, 'Frozen Peak 69', 'Frozen Peak 69', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (70, 700070, 'Fire Cave 70', 'Fire Cave 70', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (71, 700071, 'Green Field 71', 'Green Field 71', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (72, 700072, 'Dark Forest 72', 'Dark Forest 72', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (73, 700073, 'Bone Desert 73', 'Bone Desert 73', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (74, 700074, 'Frozen Peak 74', 'Frozen Peak 74', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (75, 700075, 'Fire Cave 75', 'Fire Cave 75', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (76, 700076, 'Green Field 76', 'Green Field 76', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (77, 700077, 'Dark Forest 77', 'Dark Forest 77', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (78, 700078, 'Bone Desert 78', 'Bone Desert 78', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (79, 700079, 'Frozen Peak 79', 'Frozen Peak 79', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (80, 700080, 'Fire Cave 80', 'Fire Cave 80', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (81, 700081, 'Green Field 81', 'Green Field 81', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (82, 700082, 'Dark Forest 82', 'Dark Forest 82', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (83, 700083, 'Bone Desert 83', 'Bone Desert 83', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (84, 700084, 'Frozen Peak 84', 'Frozen Peak 84', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (85, 700085, 'Fire Cave 85', 'Fire Cave 85', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (86, 700086, 'Green Field 86', 'Green Field 86', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (87, 700087, 'Dark Forest 87', 'Dark Forest 87', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (88, 700088, 'Bone Desert 88', 'Bone Desert 88', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (89, 700089, 'Frozen Peak 89', 'Frozen Peak 89', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (90, 700090, 'Fire Cave 90', 'Fire Cave 90', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (91, 700091, 'Green Field 91', 'Green Field 91', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (92, 700092, 'Dark Forest 92', 'Dark Forest 92', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (93, 700093, 'Bone Desert 93', 'Bone Desert 93', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (94, 700094, 'Frozen Peak 94', 'Frozen Peak 94', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (95, 700095, 'Fire Cave 95', 'Fire Cave 95', '600105001', '600105002', 'Stage_05');
INSERT INTO DATA_Stage_map VALUES (96, 700096, 'Green Field 96', 'Green Field 96', '600101001', '600101002', 'Stage_01');
INSERT INTO DATA_Stage_map VALUES (97, 700097, 'Dark Forest 97', 'Dark Forest 97', '600102001', '600102002', 'Stage_02');
INSERT INTO DATA_Stage_map VALUES (98, 700098, 'Bone Desert 98', 'Bone Desert 98', '600103001', '600103002', 'Stage_03');
INSERT INTO DATA_Stage_map VALUES (99, 700099, 'Frozen Peak 99', 'Frozen Peak 99', '600104001', '600104002', 'Stage_04');
INSERT INTO DATA_Stage_map VALUES (100, 700100, 'Fire Cave 100', 'Fire Cave 100', '600105001', '600105002', 'Stage_05');

-- DATA_Stage_wave: not read by the scripts
CREATE TABLE DATA_Stage_wave (
    SEQ INTEGER,
    WAVE_ID INTEGER,
    MAP_ID INTEGER,
    MAP_NAME_K TEXT,
    MAP_NAME_E TEXT,
    EN_RND_ID TEXT,
    ENEMY_ENTITY INTEGER,
    ENEMY_HP INTEGER,
    ENEMY_ATK INTEGER,
    RWD_GOLD INTEGER,
    SCENE TEXT
);
INSERT INTO DATA_Stage_wave VALUES (1, 1, 700001, 'Green Field 1', 'Green Field 1', '600101001', 1, 10, 5, 1, 'Stage_01');

-- DATA_Achieve: 115 rows: GROUP_ID g = TROPHY_LIST g-1, tiers in order; RWD_ID 3 = topaz, RWD_VALUE topaz
CREATE TABLE DATA_Achieve (
    SEQ INTEGER,
    ID INTEGER,
    GROUP_ID INTEGER,
    ICON TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    DESC_K TEXT,
    DESC_E TEXT,
    NAME TEXT,
    COUNT_VALUE INTEGER,
    RWD_ID INTEGER,
    RWD_VALUE INTEGER
);
INSERT INTO DATA_Achieve VALUES (1, 800101, 1, 'icon_trophy_01', 'Collector I', 'Collector I', 'Claim 1 trophies', 'Claim 1 trophies', 'ACHIEVEMENT', 1, 3, 5);
INSERT INTO DATA_Achieve VALUES (2, 800102, 1, 'icon_trophy_01', 'Collector II', 'Collector II', 'Claim 3 trophies', 'Claim 3 trophies', 'ACHIEVEMENT', 3, 3, 10);
INSERT INTO DATA_Achieve VALUES (3, 800103, 1, 'icon_trophy_01', 'Collector III', 'Collector III', 'Claim 5 trophies', 'Claim 5 trophies', 'ACHIEVEMENT', 5, 3, 15);
INSERT INTO DATA_Achieve VALUES (4, 800104, 1, 'icon_trophy_01', 'Collector IV', 'Collector IV', 'Claim 10 trophies', 'Claim 10 trophies', 'ACHIEVEMENT', 10, 3, 20);
INSERT INTO DATA_Achieve VALUES (5, 800105, 1, 'icon_trophy_01', 'Collector V', 'Collector V', 'Claim 15 trophies', 'Claim 15 trophies', 'ACHIEVEMENT', 15, 3, 25);
INSERT INTO DATA_Achieve VALUES (6, 800106, 1, 'icon_trophy_01', 'Collector VI', 'Collector VI', 'Claim 20 trophies', 'Claim 20 trophies', 'ACHIEVEMENT', 20, 3, 30);
INSERT INTO DATA_Achieve VALUES (7, 800107, 1, 'icon_trophy_01', 'Collector VII', 'Collector VII', 'Claim 30 trophies', 'Claim 30 trophies', 'ACHIEVEMENT', 30, 3, 35);
INSERT INTO DATA_Achieve VALUES (8, 800108, 1, 'icon_trophy_01', 'Collector VIII', 'Collector VIII', 'Claim 40 trophies', 'Claim 40 trophies', 'ACHIEVEMENT', 40, 3, 40);
INSERT INTO DATA_Achieve VALUES (9, 800109, 1, 'icon_trophy_01', 'Collector IX', 'Collector IX', 'Claim 50 trophies', 'Claim 50 trophies', 'ACHIEVEMENT', 50, 3, 45);
INSERT INTO DATA_Achieve VALUES (10, 800201, 2, 'icon_trophy_02', 'Tapper I', 'Tapper I', 'Tap 100 times', 'Tap 100 times', 'TAP_COUNT', 100, 3, 5);
INSERT INTO DATA_Achieve VALUES (11, 800202, 2, 'icon_trophy_02', 'Tapper II', 'Tapper II', 'Tap 500 times', 'Tap 500 times', 'TAP_COUNT', 500, 3, 10);
INSERT INTO DATA_Achieve VALUES (12, 800203, 2, 'icon_trophy_02', 'Tapper III', 'Tapper III', 'Tap 1,000 times', 'Tap 1,000 times', 'TAP_COUNT', 1000, 3, 15);
INSERT INTO DATA_Achieve VALUES (13, 800204, 2, 'icon_trophy_02', 'Tapper IV', 'Tapper IV', 'Tap 5,000 times', 'Tap 5,000 times', 'TAP_COUNT', 5000, 3, 20);
INSERT INTO DATA_Achieve VALUES (14, 800205, 2, 'icon_trophy_02', 'Tapper V', 'Tapper V', 'Tap 10,000 times', 'Tap 10,000 times', 'TAP_COUNT', 10000, 3, 25);
INSERT INTO DATA_Achieve VALUES (15, 800206, 2, 'icon_trophy_02', 'Tapper VI', 'Tapper VI', 'Tap 50,000 times', 'Tap 50,000 times', 'TAP_COUNT', 50000, 3, 30);
INSERT INTO DATA_Achieve VALUES (16, 800207, 2, 'icon_trophy_02', 'Tapper VII', 'Tapper VII', 'Tap 100,000 times', 'Tap 100,000 times', 'TAP_COUNT', 100000, 3, 35);
INSERT INTO DATA_Achieve VALUES (17, 800208, 2, 'icon_trophy_02', 'Tapper VIII', 'Tapper VIII', 'Tap 500,000 times', 'Tap 500,000 times', 'TAP_COUNT', 500000, 3, 40);
INSERT INTO DATA_Achieve VALUES (18, 800209, 2, 'icon_trophy_02', 'Tapper IX', 'Tapper IX', 'Tap 1,000,000 times', 'Tap 1,000,000 times', 'TAP_COUNT', 1000000, 3, 45);
INSERT INTO DATA_Achieve VALUES (19, 800301, 3, 'icon_trophy_03', 'Explorer I', 'Explorer I', 'Reach stage 5', 'Reach stage 5', 'STAGE', 5, 3, 5);
INSERT INTO DATA_Achieve VALUES (20, 800302, 3, 'icon_trophy_03', 'Explorer II', 'Explorer II', 'Reach stage 10', 'Reach stage 10', 'STAGE', 10, 3, 10);
INSERT INTO DATA_Achieve VALUES (21, 800303, 3, 'icon_trophy_03', 'Explorer III', 'Explorer III', 'Reach stage 20', 'Reach stage 20', 'STAGE', 20, 3, 15);
INSERT INTO DATA_Achieve VALUES (22, 800304, 3, 'icon_trophy_03', 'Explorer IV', 'Explorer IV', 'Reach stage 30', 'Reach stage 30', 'STAGE', 30, 3, 20);
INSERT INTO DATA_Achieve VALUES (23, 800305, 3, 'icon_trophy_03', 'Explorer V', 'Explorer V', 'Reach stage 50', 'Reach stage 50', 'STAGE', 50, 3, 25);
INSERT INTO DATA_Achieve VALUES (24, 800306, 3, 'icon_trophy_03', 'Explorer VI', 'Explorer VI', 'Reach stage 75', 'Reach stage 75', 'STAGE', 75, 3, 30);
INSERT INTO DATA_Achieve VALUES (25, 800307, 3, 'icon_trophy_03', 'Explorer VII', 'Explorer VII', 'Reach stage 100', 'Reach stage 100', 'STAGE', 100, 3, 35);
INSERT INTO DATA_Achieve VALUES (26, 800308, 3, 'icon_trophy_03', 'Explorer VIII', 'Explorer VIII', 'Reach stage 150', 'Reach stage 150', 'STAGE', 150, 3, 40);
INSERT INTO DATA_Achieve VALUES (27, 800309, 3, 'icon_trophy_03', 'Explorer IX', 'Explorer IX', 'Reach stage 200', 'Reach stage 200', 'STAGE', 200, 3, 45);
INSERT INTO DATA_Achieve VALUES (28, 800401, 4, 'icon_trophy_04', 'Leader I', 'Leader I', 'Hire 2 heroes', 'Hire 2 heroes', 'UNLOCK_HERO', 2, 3, 5);
INSERT INTO DATA_Achieve VALUES (29, 800402, 4, 'icon_trophy_04', 'Leader II', 'Leader II', 'Hire 3 heroes', 'Hire 3 heroes', 'UNLOCK_HERO', 3, 3, 10);
INSERT INTO DATA_Achieve VALUES (30, 800403, 4, 'icon_trophy_04', 'Leader III', 'Leader III', 'Hire 4 heroes', 'Hire 4 heroes', 'UNLOCK_HERO', 4, 3, 15);
INSERT INTO DATA_Achieve VALUES (31, 800404, 4, 'icon_trophy_04', 'Leader IV', 'Leader IV', 'Hire 5 heroes', 'Hire 5 heroes', 'UNLOCK_HERO', 5, 3, 20);
INSERT INTO DATA_Achieve VALUES (32, 800405, 4, 'icon_trophy_04', 'Leader V', 'Leader V', 'Hire 6 heroes', 'Hire 6 heroes', 'UNLOCK_HERO', 6, 3, 25);
INSERT INTO DATA_Achieve VALUES (33, 800406, 4, 'icon_trophy_04', 'Leader VI', 'Leader VI', 'Hire 8 heroes', 'Hire 8 heroes', 'UNLOCK_HERO', 8, 3, 30);
INSERT INTO DATA_Achieve VALUES (34, 800407, 4, 'icon_trophy_04', 'Leader VII', 'Leader VII', 'Hire 10 heroes', 'Hire 10 heroes', 'UNLOCK_HERO', 10, 3, 35);
INSERT INTO DATA_Achieve VALUES (35, 800408, 4, 'icon_trophy_04', 'Leader VIII', 'Leader VIII', 'Hire 11 heroes', 'Hire 11 heroes', 'UNLOCK_HERO', 11, 3, 40);
INSERT INTO DATA_Achieve VALUES (36, 800409, 4, 'icon_trophy_04', 'Leader IX', 'Leader IX', 'Hire 12 heroes', 'Hire 12 heroes', 'UNLOCK_HERO', 12, 3, 45);
INSERT INTO DATA_Achieve VALUES (37, 800501, 5, 'icon_trophy_05', 'Reborn I', 'Reborn I', 'Rebirth 1 times', 'Rebirth 1 times', 'REBIRTH', 1, 3, 5);
INSERT INTO DATA_Achieve VALUES (38, 800502, 5, 'icon_trophy_05', 'Reborn II', 'Reborn II', 'Rebirth 2 times', 'Rebirth 2 times', 'REBIRTH', 2, 3, 10);
INSERT INTO DATA_Achieve VALUES (39, 800503, 5, 'icon_trophy_05', 'Reborn III', 'Reborn III', 'Rebirth 3 times', 'Rebirth 3 times', 'REBIRTH', 3, 3, 15);
INSERT INTO DATA_Achieve VALUES (40, 800504, 5, 'icon_trophy_05', 'Reborn IV', 'Reborn IV', 'Rebirth 5 times', 'Rebirth 5 times', 'REBIRTH', 5, 3, 20);
INSERT INTO DATA_Achieve VALUES (41, 800505, 5, 'icon_trophy_05', 'Reborn V', 'Reborn V', 'Rebirth 10 times', 'Rebirth 10 times', 'REBIRTH', 10, 3, 25);
INSERT INTO DATA_Achieve VALUES (42, 800506, 5, 'icon_trophy_05', 'Reborn VI', 'Reborn VI', 'Rebirth 20 times', 'Rebirth 20 times', 'REBIRTH', 20, 3, 30);
INSERT INTO DATA_Achieve VALUES (43, 800507, 5, 'icon_trophy_05', 'Reborn VII', 'Reborn VII', 'Rebirth 30 times', 'Rebirth 30 times', 'REBIRTH', 30, 3, 35);
INSERT INTO DATA_Achieve VALUES (44, 800508, 5, 'icon_trophy_05', 'Reborn VIII', 'Reborn VIII', 'Rebirth 50 times', 'Rebirth 50 times', 'REBIRTH', 50, 3, 40);
INSERT INTO DATA_Achieve VALUES (45, 800509, 5, 'icon_trophy_05', 'Reborn IX', 'Reborn IX', 'Rebirth 100 times', 'Rebirth 100 times', 'REBIRTH', 100, 3, 45);
INSERT INTO DATA_Achieve VALUES (46, 800601, 6, 'icon_trophy_06', 'Commander I', 'Commander I', 'Reach 100 hero damage', 'Reach 100 hero damage', 'HERO_DPS', 100, 3, 5);
INSERT INTO DATA_Achieve VALUES (47, 800602, 6, 'icon_trophy_06', 'Commander II', 'Commander II', 'Reach 1,000 hero damage', 'Reach 1,000 hero damage', 'HERO_DPS', 1000, 3, 10);
INSERT INTO DATA_Achieve VALUES (48, 800603, 6, 'icon_trophy_06', 'Commander III', 'Commander III', 'Reach 10,000 hero damage', 'Reach 10,000 hero damage', 'HERO_DPS', 10000, 3, 15);
INSERT INTO DATA_Achieve VALUES (49, 800604, 6, 'icon_trophy_06', 'Commander IV', 'Commander IV', 'Reach 100,000 hero damage', 'Reach 100,000 hero damage', 'HERO_DPS', 100000, 3, 20);
INSERT INTO DATA_Achieve VALUES (50, 800605, 6, 'icon_trophy_06', 'Commander V', 'Commander V', 'Reach 1,000,000 hero damage', 'Reach 1,000,000 hero damage', 'HERO_DPS', 1000000, 3, 25);
INSERT INTO DATA_Achieve VALUES (51, 800606, 6, 'icon_trophy_06', 'Commander VI', 'Commander VI', 'Reach 10,000,000 hero damage', 'Reach 10,000,000 hero damage', 'HERO_DPS', 10000000, 3, 30);
INSERT INTO DATA_Achieve VALUES (52, 800607, 6, 'icon_trophy_06', 'Commander VII', 'Commander VII', 'Reach 100,000,000 hero damage', 'Reach 100,000,000 hero damage', 'HERO_DPS', 100000000, 3, 35);
INSERT INTO DATA_Achieve VALUES (53, 800608, 6, 'icon_trophy_06', 'Commander VIII', 'Commander VIII', 'Reach 1,000,000,000 hero damage', 'Reach 1,000,000,000 hero damage', 'HERO_DPS', 1000000000, 3, 40);
INSERT INTO DATA_Achieve VALUES (54, 800609, 6, 'icon_trophy_06', 'Commander IX', 'Commander IX', 'Reach 10,000,000,000 hero damage', 'Reach 10,000,000,000 hero damage', 'HERO_DPS', 10000000000, 3, 45);
INSERT INTO DATA_Achieve VALUES (55, 800701, 7, 'icon_trophy_07', 'Striker I', 'Striker I', 'Reach 100 tap damage', 'Reach 100 tap damage', 'TAP_DPS', 100, 3, 5);
INSERT INTO DATA_Achieve VALUES (56, 800702, 7, 'icon_trophy_07', 'Striker II', 'Striker II', 'Reach 1,000 tap damage', 'Reach 1,000 tap damage', 'TAP_DPS', 1000, 3, 10);
INSERT INTO DATA_Achieve VALUES (57, 800703, 7, 'icon_trophy_07', 'Striker III', 'Striker III', 'Reach 10,000 tap damage', 'Reach 10,000 tap damage', 'TAP_DPS', 10000, 3, 15);
INSERT INTO DATA_Achieve VALUES (58, 800704, 7, 'icon_trophy_07', 'Striker IV', 'Striker IV', 'Reach 100,000 tap damage', 'Reach 100,000 tap damage', 'TAP_DPS', 100000, 3, 20);
INSERT INTO DATA_Achieve VALUES (59, 800705, 7, 'icon_trophy_07', 'Striker V', 'Striker V', 'Reach 1,000,000 tap damage', 'Reach 1,000,000 tap damage', 'TAP_DPS', 1000000, 3, 25);
INSERT INTO DATA_Achieve VALUES (60, 800706, 7, 'icon_trophy_07', 'Striker VI', 'Striker VI', 'Reach 10,000,000 tap damage', 'Reach 10,000,000 tap damage', 'TAP_DPS', 10000000, 3, 30);
INSERT INTO DATA_Achieve VALUES (61, 800707, 7, 'icon_trophy_07', 'Striker VII', 'Striker VII', 'Reach 100,000,000 tap damage', 'Reach 100,000,000 tap damage', 'TAP_DPS', 100000000, 3, 35);
INSERT INTO DATA_Achieve VALUES (62, 800708, 7, 'icon_trophy_07', 'Striker VIII', 'Striker VIII', 'Reach 1,000,000,000 tap damage', 'Reach 1,000,000,000 tap damage', 'TAP_DPS', 1000000000, 3, 40);
INSERT INTO DATA_Achieve VALUES (63, 800709, 7, 'icon_trophy_07', 'Striker IX', 'Striker IX', 'Reach 10,000,000,000 tap damage', 'Reach 10,000,000,000 tap damage', 'TAP_DPS', 10000000000, 3, 45);
INSERT INTO DATA_Achieve VALUES (64, 800801, 8, 'icon_trophy_08', 'Rich I', 'Rich I', 'Get 100 gold at once', 'Get 100 gold at once', 'GOLD', 100, 3, 5);
INSERT INTO DATA_Achieve VALUES (65, 800802, 8, 'icon_trophy_08', 'Rich II', 'Rich II', 'Get 1,000 gold at once', 'Get 1,000 gold at once', 'GOLD', 1000, 3, 10);
INSERT INTO DATA_Achieve VALUES (66, 800803, 8, 'icon_trophy_08', 'Rich III', 'Rich III', 'Get 10,000 gold at once', 'Get 10,000 gold at once', 'GOLD', 10000, 3, 15);
INSERT INTO DATA_Achieve VALUES (67, 800804, 8, 'icon_trophy_08', 'Rich IV', 'Rich IV', 'Get 100,000 gold at once', 'Get 100,000 gold at once', 'GOLD', 100000, 3, 20);
INSERT INTO DATA_Achieve VALUES (68, 800805, 8, 'icon_trophy_08', 'Rich V', 'Rich V', 'Get 1,000,000 gold at once', 'Get 1,000,000 gold at once', 'GOLD', 1000000, 3, 25);
INSERT INTO DATA_Achieve VALUES (69, 800806, 8, 'icon_trophy_08', 'Rich VI', 'Rich VI', 'Get 10,000,000 gold at once', 'Get 10,000,000 gold at once', 'GOLD', 10000000, 3, 30);
INSERT INTO DATA_Achieve VALUES (70, 800807, 8, 'icon_trophy_08', 'Rich VII', 'Rich VII', 'Get 100,000,000 gold at once', 'Get 100,000,000 gold at once', 'GOLD', 100000000, 3, 35);
INSERT INTO DATA_Achieve VALUES (71, 800808, 8, 'icon_trophy_08', 'Rich VIII', 'Rich VIII', 'Get 1,000,000,000 gold at once', 'Get 1,000,000,000 gold at once', 'GOLD', 1000000000, 3, 40);
INSERT INTO DATA_Achieve VALUES (72, 800809, 8, 'icon_trophy_08', 'Rich IX', 'Rich IX', 'Get 10,000,000,000 gold at once', 'Get 10,000,000,000 gold at once', 'GOLD', 10000000000, 3, 45);
INSERT INTO DATA_Achieve VALUES (73, 800901, 9, 'icon_trophy_09', 'Trainer I', 'Trainer I', 'Buy 10 hero levels', 'Buy 10 hero levels', 'HERO_LEVEL', 10, 3, 5);
INSERT INTO DATA_Achieve VALUES (74, 800902, 9, 'icon_trophy_09', 'Trainer II', 'Trainer II', 'Buy 50 hero levels', 'Buy 50 hero levels', 'HERO_LEVEL', 50, 3, 10);
INSERT INTO DATA_Achieve VALUES (75, 800903, 9, 'icon_trophy_09', 'Trainer III', 'Trainer III', 'Buy 100 hero levels', 'Buy 100 hero levels', 'HERO_LEVEL', 100, 3, 15);
INSERT INTO DATA_Achieve VALUES (76, 800904, 9, 'icon_trophy_09', 'Trainer IV', 'Trainer IV', 'Buy 200 hero levels', 'Buy 200 hero levels', 'HERO_LEVEL', 200, 3, 20);
INSERT INTO DATA_Achieve VALUES (77, 800905, 9, 'icon_trophy_09', 'Trainer V', 'Trainer V', 'Buy 500 hero levels', 'Buy 500 hero levels', 'HERO_LEVEL', 500, 3, 25);
INSERT INTO DATA_Achieve VALUES (78, 800906, 9, 'icon_trophy_09', 'Trainer VI', 'Trainer VI', 'Buy 1,000 hero levels', 'Buy 1,000 hero levels', 'HERO_LEVEL', 1000, 3, 30);
INSERT INTO DATA_Achieve VALUES (79, 800907, 9, 'icon_trophy_09', 'Trainer VII', 'Trainer VII', 'Buy 2,000 hero levels', 'Buy 2,000 hero levels', 'HERO_LEVEL', 2000, 3, 35);
INSERT INTO DATA_Achieve VALUES (80, 800908, 9, 'icon_trophy_09', 'Trainer VIII', 'Trainer VIII', 'Buy 5,000 hero levels', 'Buy 5,000 hero levels', 'HERO_LEVEL', 5000, 3, 40);
INSERT INTO DATA_Achieve VALUES (81, 800909, 9, 'icon_trophy_09', 'Trainer IX', 'Trainer IX', 'Buy 10,000 hero levels', 'Buy 10,000 hero levels', 'HERO_LEVEL', 10000, 3, 45);
INSERT INTO DATA_Achieve VALUES (82, 801001, 10, 'icon_trophy_10', 'Hard Worker I', 'Hard Worker I', 'Buy 10 player levels', 'Buy 10 player levels', 'TAP_LEVEL', 10, 3, 5);
INSERT INTO DATA_Achieve VALUES (83, 801002, 10, 'icon_trophy_10', 'Hard Worker II', 'Hard Worker II', 'Buy 25 player levels', 'Buy 25 player levels', 'TAP_LEVEL', 25, 3, 10);
INSERT INTO DATA_Achieve VALUES (84, 801003, 10, 'icon_trophy_10', 'Hard Worker III', 'Hard Worker III', 'Buy 50 player levels', 'Buy 50 player levels', 'TAP_LEVEL', 50, 3, 15);
INSERT INTO DATA_Achieve VALUES (85, 801004, 10, 'icon_trophy_10', 'Hard Worker IV', 'Hard Worker IV', 'Buy 100 player levels', 'Buy 100 player levels', 'TAP_LEVEL', 100, 3, 20);
INSERT INTO DATA_Achieve VALUES (86, 801005, 10, 'icon_trophy_10', 'Hard Worker V', 'Hard Worker V', 'Buy 200 player levels', 'Buy 200 player levels', 'TAP_LEVEL', 200, 3, 25);
INSERT INTO DATA_Achieve VALUES (87, 801006, 10, 'icon_trophy_10', 'Hard Worker VI', 'Hard Worker VI', 'Buy 300 player levels', 'Buy 300 player levels', 'TAP_LEVEL', 300, 3, 30);
INSERT INTO DATA_Achieve VALUES (88, 801007, 10, 'icon_trophy_10', 'Hard Worker VII', 'Hard Worker VII', 'Buy 500 player levels', 'Buy 500 player levels', 'TAP_LEVEL', 500, 3, 35);
INSERT INTO DATA_Achieve VALUES (89, 801008, 10, 'icon_trophy_10', 'Hard Worker VIII', 'Hard Worker VIII', 'Buy 700 player levels', 'Buy 700 player levels', 'TAP_LEVEL', 700, 3, 40);
INSERT INTO DATA_Achieve VALUES (90, 801009, 10, 'icon_trophy_10', 'Hard Worker IX', 'Hard Worker IX', 'Buy 1,000 player levels', 'Buy 1,000 player levels', 'TAP_LEVEL', 1000, 3, 45);
INSERT INTO DATA_Achieve VALUES (91, 801101, 11, 'icon_trophy_11', 'Boss Hunter I', 'Boss Hunter I', 'Defeat 1 bosses', 'Defeat 1 bosses', 'BOSS_SKILL', 1, 3, 5);
INSERT INTO DATA_Achieve VALUES (92, 801102, 11, 'icon_trophy_11', 'Boss Hunter II', 'Boss Hunter II', 'Defeat 5 bosses', 'Defeat 5 bosses', 'BOSS_SKILL', 5, 3, 10);
INSERT INTO DATA_Achieve VALUES (93, 801103, 11, 'icon_trophy_11', 'Boss Hunter III', 'Boss Hunter III', 'Defeat 10 bosses', 'Defeat 10 bosses', 'BOSS_SKILL', 10, 3, 15);
INSERT INTO DATA_Achieve VALUES (94, 801104, 11, 'icon_trophy_11', 'Boss Hunter IV', 'Boss Hunter IV', 'Defeat 25 bosses', 'Defeat 25 bosses', 'BOSS_SKILL', 25, 3, 20);
INSERT INTO DATA_Achieve VALUES (95, 801105, 11, 'icon_trophy_11', 'Boss Hunter V', 'Boss Hunter V', 'Defeat 50 bosses', 'Defeat 50 bosses', 'BOSS_SKILL', 50, 3, 25);
INSERT INTO DATA_Achieve VALUES (96, 801106, 11, 'icon_trophy_11', 'Boss Hunter VI', 'Boss Hunter VI', 'Defeat 100 bosses', 'Defeat 100 bosses', 'BOSS_SKILL', 100, 3, 30);
INSERT INTO DATA_Achieve VALUES (97, 801107, 11, 'icon_trophy_11', 'Boss Hunter VII', 'Boss Hunter VII', 'Defeat 200 bosses', 'Defeat 200 bosses', 'BOSS_SKILL', 200, 3, 35);
INSERT INTO DATA_Achieve VALUES (98, 801108, 11, 'icon_trophy_11', 'Boss Hunter VIII', 'Boss Hunter VIII', 'Defeat 500 bosses', 'Defeat 500 bosses', 'BOSS_SKILL', 500, 3, 40);
INSERT INTO DATA_Achieve VALUES (99, 801109, 11, 'icon_trophy_11', 'Boss Hunter IX', 'Boss Hunter IX', 'Defeat 1,000 bosses', 'Defeat 1,000 bosses', 'BOSS_SKILL', 1000, 3, 45);
INSERT INTO DATA_Achieve VALUES (100, 801201, 12, 'icon_trophy_12', 'Slayer I', 'Slayer I', 'Defeat 10 monsters', 'Defeat 10 monsters', 'MONSTER_KILL', 10, 3, 5);
INSERT INTO DATA_Achieve VALUES (101, 801202, 12, 'icon_trophy_12', 'Slayer II', 'Slayer II', 'Defeat 100 monsters', 'Defeat 100 monsters', 'MONSTER_KILL', 100, 3, 10);
INSERT INTO DATA_Achieve VALUES (102, 801203, 12, 'icon_trophy_12', 'Slayer III', 'Slayer III', 'Defeat 500 monsters', 'Defeat 500 monsters', 'MONSTER_KILL', 500, 3, 15);
INSERT INTO DATA_Achieve VALUES (103, 801204, 12, 'icon_trophy_12', 'Slayer IV', 'Slayer IV', 'Defeat 1,000 monsters', 'Defeat 1,000 monsters', 'MONSTER_KILL', 1000, 3, 20);
INSERT INTO DATA_Achieve VALUES (104, 801205, 12, 'icon_trophy_12', 'Slayer V', 'Slayer V', 'Defeat 5,000 monsters', 'Defeat 5,000 monsters', 'MONSTER_KILL', 5000, 3, 25);
INSERT INTO DATA_Achieve VALUES (105, 801206, 12, 'icon_trophy_12', 'Slayer VI', 'Slayer VI', 'Defeat 10,000 monsters', 'Defeat 10,000 monsters', 'MONSTER_KILL', 10000, 3, 30);
INSERT INTO DATA_Achieve VALUES (106, 801207, 12, 'icon_trophy_12', 'Slayer VII', 'Slayer VII', 'Defeat 50,000 monsters', 'Defeat 50,000 monsters', 'MONSTER_KILL', 50000, 3, 35);
INSERT INTO DATA_Achieve VALUES (107, 801208, 12, 'icon_trophy_12', 'Slayer VIII', 'Slayer VIII', 'Defeat 100,000 monsters', 'Defeat 100,000 monsters', 'MONSTER_KILL', 100000, 3, 40);
INSERT INTO DATA_Achieve VALUES (108, 801301, 13, 'icon_trophy_13', 'Blacksmith I', 'Blacksmith I', 'Get 1 pieces of equipment', 'Get 1 pieces of equipment', 'ADD_EQUIPMENT', 1, 3, 5);
INSERT INTO DATA_Achieve VALUES (109, 801302, 13, 'icon_trophy_13', 'Blacksmith II', 'Blacksmith II', 'Get 3 pieces of equipment', 'Get 3 pieces of equipment', 'ADD_EQUIPMENT', 3, 3, 10);
INSERT INTO DATA_Achieve VALUES (110, 801303, 13, 'icon_trophy_13', 'Blacksmith III', 'Blacksmith III', 'Get 5 pieces of equipment', 'Get 5 pieces of equipment', 'ADD_EQUIPMENT', 5, 3, 15);
INSERT INTO DATA_Achieve VALUES (111, 801304, 13, 'icon_trophy_13', 'Blacksmith IV', 'Blacksmith IV', 'Get 10 pieces of equipment', 'Get 10 pieces of equipment', 'ADD_EQUIPMENT', 10, 3, 20);
INSERT INTO DATA_Achieve VALUES (112, 801305, 13, 'icon_trophy_13', 'Blacksmith V', 'Blacksmith V', 'Get 15 pieces of equipment', 'Get 15 pieces of equipment', 'ADD_EQUIPMENT', 15, 3, 25);
INSERT INTO DATA_Achieve VALUES (113, 801306, 13, 'icon_trophy_13', 'Blacksmith VI', 'Blacksmith VI', 'Get 20 pieces of equipment', 'Get 20 pieces of equipment', 'ADD_EQUIPMENT', 20, 3, 30);
INSERT INTO DATA_Achieve VALUES (114, 801307, 13, 'icon_trophy_13', 'Blacksmith VII', 'Blacksmith VII', 'Get 30 pieces of equipment', 'Get 30 pieces of equipment', 'ADD_EQUIPMENT', 30, 3, 35);
INSERT INTO DATA_Achieve VALUES (115, 801308, 13, 'icon_trophy_13', 'Blacksmith VIII', 'Blacksmith VIII', 'Get 36 pieces of equipment', 'Get 36 pieces of equipment', 'ADD_EQUIPMENT', 36, 3, 40);

-- DATA_Shop_Item: row = shop id: 1 free video (ITEM_VALUE topaz), 2-3 gold (ITEM_VALUE = stages ahead of the reward), 4-7 boosts (EFFECT_ITEM = id - 3, ITEM_VALUE in 1/100 percent), 8-9 bundles; COST_VALUE topaz; RETENTION_TIME seconds
CREATE TABLE DATA_Shop_Item (
    SEQ INTEGER,
    ID INTEGER,
    ICON TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    DESC_K TEXT,
    DESC_E TEXT,
    ITEM_ID INTEGER,
    ITEM_VALUE INTEGER,
    COST_ID INTEGER,
    COST_VALUE INTEGER,
    RETENTION_TIME INTEGER
);
INSERT INTO DATA_Shop_Item VALUES (1, 1, 'icon_shop_video', 'Free Topaz', 'Free Topaz', 'Watch a video and get @ topaz', 'Watch a video and get @ topaz', 1, 5, 0, 0, 0);
INSERT INTO DATA_Shop_Item VALUES (2, 2, 'icon_shop_gold_1', 'Gold Pouch', 'Gold Pouch', 'Get @ gold', 'Get @ gold', 2, 10, 3, 20, 0);
INSERT INTO DATA_Shop_Item VALUES (3, 3, 'icon_shop_gold_2', 'Gold Chest', 'Gold Chest', 'Get @ gold', 'Get @ gold', 2, 30, 3, 50, 0);
INSERT INTO DATA_Shop_Item VALUES (4, 4, 'icon_shop_hero_atk', 'Hero Fury', 'Hero Fury', 'Hero attack +@%', 'Hero attack +@%', 3, 10000, 3, 30, 1800);
INSERT INTO DATA_Shop_Item VALUES (5, 5, 'icon_shop_tap_atk', 'Tap Fury', 'Tap Fury', 'Tap damage +@%', 'Tap damage +@%', 3, 10000, 3, 30, 1800);
INSERT INTO DATA_Shop_Item VALUES (6, 6, 'icon_shop_gold_up', 'Gold Rush', 'Gold Rush', 'Gold +@%', 'Gold +@%', 3, 10000, 3, 30, 1800);
INSERT INTO DATA_Shop_Item VALUES (7, 7, 'icon_shop_auto_tap', 'Auto Tap', 'Auto Tap', 'Taps for you @ times a second', 'Taps for you @ times a second', 3, 10, 3, 40, 600);
INSERT INTO DATA_Shop_Item VALUES (8, 8, 'icon_shop_bundle_1', 'Boost Pack', 'Boost Pack', 'All four boosts', 'All four boosts', 4, 0, 3, 100, 1800);
INSERT INTO DATA_Shop_Item VALUES (9, 9, 'icon_shop_bundle_2', 'Big Boost Pack', 'Big Boost Pack', 'All four boosts', 'All four boosts', 4, 0, 3, 180, 3600);

-- DATA_Shop_Topaz: ID = store product id; ITEM_VALUE = topaz; COST_VALUE_E = price text shown
CREATE TABLE DATA_Shop_Topaz (
    SEQ INTEGER,
    ID TEXT,
    ICON TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    DESC_K TEXT,
    DESC_E TEXT,
    ITEM_ID INTEGER,
    ITEM_VALUE INTEGER,
    ITEM_VALUE_2 INTEGER,
    COST_ID INTEGER,
    COST_VALUE_K TEXT,
    COST_VALUE_E TEXT
);
INSERT INTO DATA_Shop_Topaz VALUES (1, 'topaz_01', 'icon_topaz_1', 'Topaz x100', 'Topaz x100', '100 topaz', '100 topaz', 1, 100, 0, 1, '1200', '$0.99');
INSERT INTO DATA_Shop_Topaz VALUES (2, 'topaz_02', 'icon_topaz_2', 'Topaz x550', 'Topaz x550', '550 topaz', '550 topaz', 1, 550, 0, 1, '5900', '$4.99');
INSERT INTO DATA_Shop_Topaz VALUES (3, 'topaz_03', 'icon_topaz_3', 'Topaz x1200', 'Topaz x1200', '1200 topaz', '1200 topaz', 1, 1200, 0, 1, '12000', '$9.99');
INSERT INTO DATA_Shop_Topaz VALUES (4, 'topaz_04', 'icon_topaz_4', 'Topaz x2500', 'Topaz x2500', '2500 topaz', '2500 topaz', 1, 2500, 0, 1, '25000', '$19.99');
INSERT INTO DATA_Shop_Topaz VALUES (5, 'topaz_05', 'icon_topaz_5', 'Topaz x6500', 'Topaz x6500', '6500 topaz', '6500 topaz', 1, 6500, 0, 1, '59000', '$49.99');

-- SYSTEM: texts by SYSTEM_ROW (row = seq); row 1 DESC_K is the database version read by checkDbVersion
CREATE TABLE SYSTEM (
    SEQ INTEGER,
    NAME TEXT,
    DESC_K TEXT,
    DESC_E TEXT
);
INSERT INTO SYSTEM VALUES (1, 'DB_VERSION', '1', '1');
INSERT INTO SYSTEM VALUES (2, 'REBIRTH_RWD_1', 'Player level bonus', 'Player level bonus');
INSERT INTO SYSTEM VALUES (3, 'REBIRTH_RWD_2', 'Hero level bonus', 'Hero level bonus');
INSERT INTO SYSTEM VALUES (4, 'REBIRTH_RWD_3', 'Stage bonus', 'Stage bonus');
INSERT INTO SYSTEM VALUES (5, 'REBIRTH_RWD_ALL', 'Total garnets', 'Total garnets');
INSERT INTO SYSTEM VALUES (6, 'REBIRTH_INFO', 'Rebirth: start again from stage 1 and get garnets.', 'Rebirth: start again from stage 1 and get garnets.');
INSERT INTO SYSTEM VALUES (7, 'POP_QUIT', 'Quit the game?', 'Quit the game?');
INSERT INTO SYSTEM VALUES (8, 'POPUP_ENTER_NAME', 'Enter your name.', 'Enter your name.');
INSERT INTO SYSTEM VALUES (9, 'SETTING_BGM_ON', 'Music on', 'Music on');
INSERT INTO SYSTEM VALUES (10, 'SETTING_BGM_OFF', 'Music off', 'Music off');
INSERT INTO SYSTEM VALUES (11, 'SETTING_SFX_ON', 'Sound on', 'Sound on');
INSERT INTO SYSTEM VALUES (12, 'SETTING_SFX_OFF', 'Sound off', 'Sound off');
INSERT INTO SYSTEM VALUES (13, 'SETTING_LANG', 'Language', 'Language');
INSERT INTO SYSTEM VALUES (14, 'SETTING_CLOUD_S', 'Cloud save', 'Cloud save');
INSERT INTO SYSTEM VALUES (15, 'SETTING_CLOUD_L', 'Cloud load', 'Cloud load');
INSERT INTO SYSTEM VALUES (16, 'SETTING_RATEUS', 'Rate us', 'Rate us');
INSERT INTO SYSTEM VALUES (17, 'SETTING_COUPON', 'Coupon', 'Coupon');
INSERT INTO SYSTEM VALUES (18, 'SETTING_CONTUS', 'Contact us', 'Contact us');
INSERT INTO SYSTEM VALUES (19, 'SETTING_STAT', 'Stats', 'Stats');
INSERT INTO SYSTEM VALUES (20, 'SETTING_NCAFE', 'Community', 'Community');
INSERT INTO SYSTEM VALUES (21, 'POP_CPN_OK', 'Coupon used.', 'Coupon used.');
INSERT INTO SYSTEM VALUES (22, 'POP_CPM_USED', 'This coupon was already used.', 'This coupon was already used.');
INSERT INTO SYSTEM VALUES (23, 'POP_CPN_EXPD', 'This coupon has expired.', 'This coupon has expired.');
INSERT INTO SYSTEM VALUES (24, 'POP_CPN_NONE', 'No such coupon.', 'No such coupon.');
INSERT INTO SYSTEM VALUES (25, 'POP_CLOUD_NOLOGIN', 'Please log in first.', 'Please log in first.');
INSERT INTO SYSTEM VALUES (26, 'POP_CLOUD_ERROR', 'Cloud error.', 'Cloud error.');
INSERT INTO SYSTEM VALUES (27, 'POP_CLOUD_CHECK', 'Checking the cloud.', 'Checking the cloud.');
INSERT INTO SYSTEM VALUES (28, 'POP_CLOUD_SAVING', 'Saving.', 'Saving.');
INSERT INTO SYSTEM VALUES (29, 'POP_CLOUD_SAVED', 'Saved.', 'Saved.');
INSERT INTO SYSTEM VALUES (30, 'POP_CLOUD_CONFIM', 'Load the cloud save?', 'Load the cloud save?');
INSERT INTO SYSTEM VALUES (31, 'POP_CLOUD_LOADED', 'Loaded.', 'Loaded.');
INSERT INTO SYSTEM VALUES (32, 'POP_LANG_CHANGE', 'Restart to change the language.', 'Restart to change the language.');
INSERT INTO SYSTEM VALUES (33, 'INFO_RELIC_EMPTY', 'Reach player level @1 and rebirth to get relics.', 'Reach player level @1 and rebirth to get relics.');
INSERT INTO SYSTEM VALUES (34, 'POP_CATALOG_TIME', 'Until the next free refresh', 'Until the next free refresh');
INSERT INTO SYSTEM VALUES (35, 'POP_CHEST', 'Open the chest?', 'Open the chest?');
INSERT INTO SYSTEM VALUES (36, 'POP_REWARD_TOPAZ', 'Topaz', 'Topaz');
INSERT INTO SYSTEM VALUES (37, 'POP_REWARD_GOLD', 'Gold', 'Gold');
INSERT INTO SYSTEM VALUES (38, 'LOGO_CAUTION', 'Play in moderation.', 'Play in moderation.');
INSERT INTO SYSTEM VALUES (39, 'POP_SLEEP_HEAD', 'While you were away', 'While you were away');
INSERT INTO SYSTEM VALUES (40, 'RNAME_All', 'All', 'All');
INSERT INTO SYSTEM VALUES (41, 'RNAME_Human', 'Human', 'Human');
INSERT INTO SYSTEM VALUES (42, 'RNAME_Amane', 'Amane', 'Amane');
INSERT INTO SYSTEM VALUES (43, 'RNAME_Noachia', 'Noachia', 'Noachia');
INSERT INTO SYSTEM VALUES (44, 'STAT_Title_User', 'Player', 'Player');
INSERT INTO SYSTEM VALUES (45, 'STAT_Title_Tap', 'Tap', 'Tap');
INSERT INTO SYSTEM VALUES (46, 'STAT_Title_Hero', 'Heroes', 'Heroes');
INSERT INTO SYSTEM VALUES (47, 'STAT_Column_Total', 'Total', 'Total');
INSERT INTO SYSTEM VALUES (48, 'STAT_Column_Relic', 'Relics', 'Relics');
INSERT INTO SYSTEM VALUES (49, 'STAT_Column_Equip', 'Equipment', 'Equipment');
INSERT INTO SYSTEM VALUES (50, 'STAT_Column_Skill', 'Skills', 'Skills');
INSERT INTO SYSTEM VALUES (51, 'STAT_Subject_Gold', 'Gold', 'Gold');
INSERT INTO SYSTEM VALUES (52, 'STAT_Subject_Reb_Total', 'Rebirth total', 'Rebirth total');
INSERT INTO SYSTEM VALUES (53, 'STAT_Subject_Attack', 'Attack', 'Attack');
INSERT INTO SYSTEM VALUES (54, 'STAT_Subject_HP', 'HP', 'HP');
INSERT INTO SYSTEM VALUES (55, 'STAT_Subject_AtkSpd', 'Attack speed', 'Attack speed');
INSERT INTO SYSTEM VALUES (56, 'STAT_Subject_CriAtk', 'Critical damage', 'Critical damage');
INSERT INTO SYSTEM VALUES (57, 'STAT_Subject_CriChance', 'Critical chance', 'Critical chance');
INSERT INTO SYSTEM VALUES (58, 'STAT_Subject_LvGold', 'Level-up cost', 'Level-up cost');
INSERT INTO SYSTEM VALUES (59, 'POP_Review', 'Enjoying the game? Please rate it.', 'Enjoying the game? Please rate it.');
INSERT INTO SYSTEM VALUES (60, 'SETTING_PUSH_ON', 'Alerts on', 'Alerts on');
INSERT INTO SYSTEM VALUES (61, 'SETTING_PUSH_OFF', 'Alerts off', 'Alerts off');
INSERT INTO SYSTEM VALUES (62, 'PUSH_TITLE', 'Idle heroes', 'Idle heroes');
INSERT INTO SYSTEM VALUES (63, 'PUSH_SLEEPGOLD_MESSAGE', 'Your heroes gathered gold.', 'Your heroes gathered gold.');
INSERT INTO SYSTEM VALUES (64, 'PUSH_TOPAZ_MESSAGE', 'Free topaz is ready.', 'Free topaz is ready.');
INSERT INTO SYSTEM VALUES (65, 'STRING_MIN', 'min', 'min');
INSERT INTO SYSTEM VALUES (66, 'STRING_SEC', 'sec', 'sec');
INSERT INTO SYSTEM VALUES (67, 'AD_REWARD', 'Ad reward', 'Ad reward');
INSERT INTO SYSTEM VALUES (68, 'NORMAL', 'Normal', 'Normal');
INSERT INTO SYSTEM VALUES (69, 'BOSS', 'Boss', 'Boss');
INSERT INTO SYSTEM VALUES (70, 'STRING_HOUR', 'hour', 'hour');

-- DATA_Formula: rule numbers by FORMULA_ROW (row = position)
CREATE TABLE DATA_Formula (
    NAME TEXT,
    VALUE NUMERIC
);
INSERT INTO DATA_Formula VALUES ('TAP_DAMAGE_VAL1', 5);
INSERT INTO DATA_Formula VALUES ('TAP_DAMAGE_VAL2', 1.05);
INSERT INTO DATA_Formula VALUES ('TAP_DAMAGE_CRI_INC', 2);
INSERT INTO DATA_Formula VALUES ('TAP_DAMAGE_CRI_RATE', 5);
INSERT INTO DATA_Formula VALUES ('PLAYER_LVUP_COST_VAL1', 5);
INSERT INTO DATA_Formula VALUES ('PLAYER_LVUP_COST_VAL2', 1.07);
INSERT INTO DATA_Formula VALUES ('PLAYER_SKILL_LVUP_COST_VAL1', 1.1);
INSERT INTO DATA_Formula VALUES ('ENEMY_HP_VAL1', 50);
INSERT INTO DATA_Formula VALUES ('ENEMY_HP_VAL2', 10);
INSERT INTO DATA_Formula VALUES ('ENEMY_HP_VAL3', 1.03);
INSERT INTO DATA_Formula VALUES ('ENEMY_REWARD_VAL1', 2);
INSERT INTO DATA_Formula VALUES ('ENEMY_REWARD_VAL2', 10);
INSERT INTO DATA_Formula VALUES ('ENEMY_REWARD_VAL3', 1.03);
INSERT INTO DATA_Formula VALUES ('BOSS_HP_INC', 3);
INSERT INTO DATA_Formula VALUES ('BOSS_HP_WEIGHT', 0.1);
INSERT INTO DATA_Formula VALUES ('HERO_AP_VAL1', 1);
INSERT INTO DATA_Formula VALUES ('HERO_AP_VAL2', 1.05);
INSERT INTO DATA_Formula VALUES ('HERO_AP_VAL3', 1);
INSERT INTO DATA_Formula VALUES ('HERO_LVUP_COST_VAL1', 1.07);
INSERT INTO DATA_Formula VALUES ('RELIC_COST_WEIGHT', 0.1);
INSERT INTO DATA_Formula VALUES ('REBIRTH_POINT_VAL_STAGE', 1);
INSERT INTO DATA_Formula VALUES ('REBIRTH_POINT_WEIGHT_UNIT', 10);
INSERT INTO DATA_Formula VALUES ('REBIRTH_POINT_WEIGHT_VAL', 0.1);
INSERT INTO DATA_Formula VALUES ('REBIRTH_POINT_PLAYER_LV_WEIGHT', 10);
INSERT INTO DATA_Formula VALUES ('REBIRTH_POINT_HERO_LV_WEIGHT', 10);
INSERT INTO DATA_Formula VALUES ('CHANCE_MAX_TIME', 30);
INSERT INTO DATA_Formula VALUES ('CHANCE_MAX_TIME_DECREASE_REBIRTH_NUM', 5);
INSERT INTO DATA_Formula VALUES ('CHANCE_MAX_TIME_DECREASE_LIMIT', 3);
INSERT INTO DATA_Formula VALUES ('CHANCE_MAX_TIME_STAGE_RATE', 0.9);
INSERT INTO DATA_Formula VALUES ('AD_POP_TERM', 120);
INSERT INTO DATA_Formula VALUES ('AD_POP_RETENTION_TIME', 30);
INSERT INTO DATA_Formula VALUES ('NORMAL_ENEMY_DEATH_RATE', 0);
INSERT INTO DATA_Formula VALUES ('BOSS_ENEMY_DEATH_RATE', 0);
INSERT INTO DATA_Formula VALUES ('SLEEP_GOLD_MIN', 300);
INSERT INTO DATA_Formula VALUES ('SLEEP_GOLD_TERM', 1);
INSERT INTO DATA_Formula VALUES ('SLEEP_GOLD_MAX', 43200);
INSERT INTO DATA_Formula VALUES ('QUEST_LV_UP_VALUE', 1.07);
INSERT INTO DATA_Formula VALUES ('EnemyAP_Increase', 1);
INSERT INTO DATA_Formula VALUES ('EnemyAP_IncreasePerStage', 0.5);
INSERT INTO DATA_Formula VALUES ('EnemyAP_IncreaseMax', 50);
INSERT INTO DATA_Formula VALUES ('Enemy_BasicAP', 5);
INSERT INTO DATA_Formula VALUES ('Boss_BasicAP', 10);
INSERT INTO DATA_Formula VALUES ('REBIRTH_DOUBLE_COST', 50);
INSERT INTO DATA_Formula VALUES ('RELIC_COST_WEIGHT2', 1);
INSERT INTO DATA_Formula VALUES ('RELIC_COST_WEIGHT3', 0.5);
INSERT INTO DATA_Formula VALUES ('FREE_TOPAZ_REFRESH', 3600);
INSERT INTO DATA_Formula VALUES ('GOLD_ENEMY_APPEAR', 500);
INSERT INTO DATA_Formula VALUES ('GOLD_ENEMY_RETENTION', 10);
INSERT INTO DATA_Formula VALUES ('GOLD_ENEMY_HP_INCREASE', 2);
INSERT INTO DATA_Formula VALUES ('GOLD_ENEMY_HP_WEIGHT', 0.1);
INSERT INTO DATA_Formula VALUES ('GOLD_ENEMY_REWARD', 10);
INSERT INTO DATA_Formula VALUES ('QUEST_REWARD_TOPAZ_TIME', 10);
INSERT INTO DATA_Formula VALUES ('WEAPON_TOPAZ_VALUE', 30);
INSERT INTO DATA_Formula VALUES ('RELIC_REFRESH_TOPAZ_VALUE', 20);
INSERT INTO DATA_Formula VALUES ('HP_RESTORE', 0.3);
INSERT INTO DATA_Formula VALUES ('RELIC_REFRESH_TIME', 600);
INSERT INTO DATA_Formula VALUES ('RELIC_COST_WEIGHT4', 1);
INSERT INTO DATA_Formula VALUES ('STAGE_BACK', 1);
INSERT INTO DATA_Formula VALUES ('REBIRTH_MIN_LEVEL', 50);

-- DATA_BossEvent: row 1 coin (REWARD_VALUE = gold multiple), 2 topaz, 3 garnet; STAGE_UNIT = every n-th stage
CREATE TABLE DATA_BossEvent (
    NAME TEXT,
    REWARD_TYPE INTEGER,
    REWARD_VALUE INTEGER,
    STAGE_UNIT INTEGER,
    ICON TEXT,
    PREFIX TEXT
);
INSERT INTO DATA_BossEvent VALUES ('Coin boss', 1, 2, 1, 'icon_coin', 'x');
INSERT INTO DATA_BossEvent VALUES ('Topaz boss', 3, 1, 5, 'icon_topaz', '+');
INSERT INTO DATA_BossEvent VALUES ('Garnet boss', 2, 1, 10, 'icon_garnet', '+');

-- DATA_AD: rows = AD_ROW 1-5; EFFECT_TYPE_VALUE in 1/100 percent (row 5: topaz); EFFECT_RETENTION_TIME seconds
CREATE TABLE DATA_AD (
    NAME TEXT,
    EFFECT_TYPE INTEGER,
    ICON_NAME TEXT,
    EFFECT_TYPE_VALUE INTEGER,
    EFFECT_RETENTION_TIME INTEGER,
    EFFECT_APPEAR_PER INTEGER,
    DESC_KOR TEXT,
    DESC_EN TEXT
);
INSERT INTO DATA_AD VALUES ('GOLD_INCREASE', 1, 'icon_ad_gold', 10000, 300, 20, '% more gold', '% more gold');
INSERT INTO DATA_AD VALUES ('TAP_DAMAGE_INCREASE', 2, 'icon_ad_tap', 10000, 300, 20, '% tap damage', '% tap damage');
INSERT INTO DATA_AD VALUES ('ALL_HERO_INCREASE', 3, 'icon_ad_hero', 10000, 300, 20, '% hero attack', '% hero attack');
INSERT INTO DATA_AD VALUES ('ALL_ENEMY_INCREASE', 4, 'icon_ad_enemy', 5000, 300, 20, '% lower enemy HP', '% lower enemy HP');
INSERT INTO DATA_AD VALUES ('JEWEL_INCREASE', 5, 'icon_ad_topaz', 5, 0, 20, ' topaz', ' topaz');

-- DATA_Item: not read by the scripts
CREATE TABLE DATA_Item (
    SEQ INTEGER,
    ID INTEGER,
    NAME TEXT,
    DESC TEXT
);
INSERT INTO DATA_Item VALUES (1, 1, 'Gold', 'Gold');

-- DATA_Shop_Set: not read by the scripts
CREATE TABLE DATA_Shop_Set (
    SEQ INTEGER,
    ID INTEGER,
    NAME TEXT,
    DESC TEXT
);
INSERT INTO DATA_Shop_Set VALUES (1, 1, 'Boost Pack', 'All four boosts');

-- DATA_StatusListText: texts by STATUS_ROW (row = seq = ID)
CREATE TABLE DATA_StatusListText (
    SEQ INTEGER,
    ID INTEGER,
    NAME_K TEXT,
    NAME_E TEXT
);
INSERT INTO DATA_StatusListText VALUES (1, 1, 'Stats', 'Stats');
INSERT INTO DATA_StatusListText VALUES (2, 2, 'Battle', 'Battle');
INSERT INTO DATA_StatusListText VALUES (3, 3, 'Records', 'Records');
INSERT INTO DATA_StatusListText VALUES (4, 4, 'Relics', 'Relics');
INSERT INTO DATA_StatusListText VALUES (5, 5, 'Equipment', 'Equipment');
INSERT INTO DATA_StatusListText VALUES (6, 6, 'Hero skills', 'Hero skills');
INSERT INTO DATA_StatusListText VALUES (7, 7, 'Etc', 'Etc');
INSERT INTO DATA_StatusListText VALUES (8, 8, 'Level', 'Level');
INSERT INTO DATA_StatusListText VALUES (9, 9, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (10, 10, 'Level bonus', 'Level bonus');
INSERT INTO DATA_StatusListText VALUES (11, 11, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (12, 12, 'Lv.', 'Lv.');
INSERT INTO DATA_StatusListText VALUES (13, 13, 'Cost', 'Cost');
INSERT INTO DATA_StatusListText VALUES (14, 14, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (15, 15, 'Cost bonus', 'Cost bonus');
INSERT INTO DATA_StatusListText VALUES (16, 16, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (17, 17, '%', '%');
INSERT INTO DATA_StatusListText VALUES (18, 18, 'Tap', 'Tap');
INSERT INTO DATA_StatusListText VALUES (19, 19, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (20, 20, 'Tap bonus', 'Tap bonus');
INSERT INTO DATA_StatusListText VALUES (21, 21, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (22, 22, '%', '%');
INSERT INTO DATA_StatusListText VALUES (23, 23, 'Critical chance', 'Critical chance');
INSERT INTO DATA_StatusListText VALUES (24, 24, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (25, 25, 'Critical chance bonus', 'Critical chance bonus');
INSERT INTO DATA_StatusListText VALUES (26, 26, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (27, 27, '%', '%');
INSERT INTO DATA_StatusListText VALUES (28, 28, 'Critical attack', 'Critical attack');
INSERT INTO DATA_StatusListText VALUES (29, 29, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (30, 30, 'Critical attack bonus', 'Critical attack bonus');
INSERT INTO DATA_StatusListText VALUES (31, 31, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (32, 32, '%', '%');
INSERT INTO DATA_StatusListText VALUES (33, 33, 'Skill cost', 'Skill cost');
INSERT INTO DATA_StatusListText VALUES (34, 34, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (35, 35, 'Skill cost bonus', 'Skill cost bonus');
INSERT INTO DATA_StatusListText VALUES (36, 36, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (37, 37, '%', '%');
INSERT INTO DATA_StatusListText VALUES (38, 38, 'Enemy HP', 'Enemy HP');
INSERT INTO DATA_StatusListText VALUES (39, 39, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (40, 40, 'Enemy HP bonus', 'Enemy HP bonus');
INSERT INTO DATA_StatusListText VALUES (41, 41, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (42, 42, '%', '%');
INSERT INTO DATA_StatusListText VALUES (43, 43, 'Gold increase', 'Gold increase');
INSERT INTO DATA_StatusListText VALUES (44, 44, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (45, 45, 'Gold increase bonus', 'Gold increase bonus');
INSERT INTO DATA_StatusListText VALUES (46, 46, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (47, 47, '%', '%');
INSERT INTO DATA_StatusListText VALUES (48, 48, 'Rebirth reward', 'Rebirth reward');
INSERT INTO DATA_StatusListText VALUES (49, 49, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (50, 50, 'Rebirth reward level', 'Rebirth reward level');
INSERT INTO DATA_StatusListText VALUES (51, 51, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (52, 52, '%', '%');
INSERT INTO DATA_StatusListText VALUES (53, 53, 'Rebirth reward stage', 'Rebirth reward stage');
INSERT INTO DATA_StatusListText VALUES (54, 54, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (55, 55, '%', '%');
INSERT INTO DATA_StatusListText VALUES (56, 56, 'Rebirth reward heroes', 'Rebirth reward heroes');
INSERT INTO DATA_StatusListText VALUES (57, 57, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (58, 58, '%', '%');
INSERT INTO DATA_StatusListText VALUES (59, 59, 'Gold monster', 'Gold monster');
INSERT INTO DATA_StatusListText VALUES (60, 60, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (61, 61, 'Gold monster appear', 'Gold monster appear');
INSERT INTO DATA_StatusListText VALUES (62, 62, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (63, 63, '%', '%');
INSERT INTO DATA_StatusListText VALUES (64, 64, 'Gold monster retention', 'Gold monster retention');
INSERT INTO DATA_StatusListText VALUES (65, 65, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (66, 66, '%', '%');
INSERT INTO DATA_StatusListText VALUES (67, 67, 'Gold monster reward', 'Gold monster reward');
INSERT INTO DATA_StatusListText VALUES (68, 68, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (69, 69, '%', '%');
INSERT INTO DATA_StatusListText VALUES (70, 70, 'Play time since rebirth', 'Play time since rebirth');
INSERT INTO DATA_StatusListText VALUES (71, 71, 'Total play time', 'Total play time');
INSERT INTO DATA_StatusListText VALUES (72, 72, 'Highest stage', 'Highest stage');
INSERT INTO DATA_StatusListText VALUES (73, 73, 'Monsters defeated', 'Monsters defeated');
INSERT INTO DATA_StatusListText VALUES (74, 74, 'Bosses defeated', 'Bosses defeated');
INSERT INTO DATA_StatusListText VALUES (75, 75, 'Gold monsters defeated', 'Gold monsters defeated');
INSERT INTO DATA_StatusListText VALUES (76, 76, 'Most gold at once', 'Most gold at once');
INSERT INTO DATA_StatusListText VALUES (77, 77, 'Rebirths', 'Rebirths');
INSERT INTO DATA_StatusListText VALUES (78, 78, 'Relics owned', 'Relics owned');
INSERT INTO DATA_StatusListText VALUES (79, 79, 'Relic levels', 'Relic levels');
INSERT INTO DATA_StatusListText VALUES (80, 80, 'Equipment owned', 'Equipment owned');
INSERT INTO DATA_StatusListText VALUES (81, 81, 'Equipment levels', 'Equipment levels');
INSERT INTO DATA_StatusListText VALUES (82, 82, 'Garnets earned', 'Garnets earned');
INSERT INTO DATA_StatusListText VALUES (83, 83, 'Garnets used', 'Garnets used');
INSERT INTO DATA_StatusListText VALUES (84, 84, 'Topaz earned', 'Topaz earned');
INSERT INTO DATA_StatusListText VALUES (85, 85, 'Free topaz', 'Free topaz');
INSERT INTO DATA_StatusListText VALUES (86, 86, 'Bought topaz', 'Bought topaz');
INSERT INTO DATA_StatusListText VALUES (87, 87, 'Topaz used', 'Topaz used');
INSERT INTO DATA_StatusListText VALUES (88, 88, 'Taps', 'Taps');
INSERT INTO DATA_StatusListText VALUES (89, 89, 'Ads watched', 'Ads watched');
INSERT INTO DATA_StatusListText VALUES (90, 90, 'Stats', 'Stats');
INSERT INTO DATA_StatusListText VALUES (91, 91, 'Skills', 'Skills');
INSERT INTO DATA_StatusListText VALUES (92, 92, 'Equipment', 'Equipment');
INSERT INTO DATA_StatusListText VALUES (93, 93, 'Relics', 'Relics');
INSERT INTO DATA_StatusListText VALUES (94, 94, 'Equipment', 'Equipment');
INSERT INTO DATA_StatusListText VALUES (95, 95, 'Hero skills', 'Hero skills');
INSERT INTO DATA_StatusListText VALUES (96, 96, 'Etc', 'Etc');
INSERT INTO DATA_StatusListText VALUES (97, 97, 'Level', 'Level');
INSERT INTO DATA_StatusListText VALUES (98, 98, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (99, 99, 'Level bonus', 'Level bonus');
INSERT INTO DATA_StatusListText VALUES (100, 100, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (101, 101, 'Lv.', 'Lv.');
INSERT INTO DATA_StatusListText VALUES (102, 102, 'Cost', 'Cost');
INSERT INTO DATA_StatusListText VALUES (103, 103, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (104, 104, 'Cost bonus', 'Cost bonus');
INSERT INTO DATA_StatusListText VALUES (105, 105, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (106, 106, '%', '%');
INSERT INTO DATA_StatusListText VALUES (107, 107, 'Attack', 'Attack');
INSERT INTO DATA_StatusListText VALUES (108, 108, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (109, 109, 'Attack bonus', 'Attack bonus');
INSERT INTO DATA_StatusListText VALUES (110, 110, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (111, 111, '%', '%');
INSERT INTO DATA_StatusListText VALUES (112, 112, 'Critical chance', 'Critical chance');
INSERT INTO DATA_StatusListText VALUES (113, 113, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (114, 114, 'Critical chance bonus', 'Critical chance bonus');
INSERT INTO DATA_StatusListText VALUES (115, 115, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (116, 116, '%', '%');
INSERT INTO DATA_StatusListText VALUES (117, 117, 'Critical attack', 'Critical attack');
INSERT INTO DATA_StatusListText VALUES (118, 118, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (119, 119, 'Critical attack bonus', 'Critical attack bonus');
INSERT INTO DATA_StatusListText VALUES (120, 120, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (121, 121, '%', '%');
INSERT INTO DATA_StatusListText VALUES (122, 122, 'Attack speed', 'Attack speed');
INSERT INTO DATA_StatusListText VALUES (123, 123, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (124, 124, 'Attack speed bonus', 'Attack speed bonus');
INSERT INTO DATA_StatusListText VALUES (125, 125, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (126, 126, '%', '%');
INSERT INTO DATA_StatusListText VALUES (127, 127, 'HP', 'HP');
INSERT INTO DATA_StatusListText VALUES (128, 128, 'Current', 'Current');
INSERT INTO DATA_StatusListText VALUES (129, 129, 'HP bonus', 'HP bonus');
INSERT INTO DATA_StatusListText VALUES (130, 130, 'Bonus', 'Bonus');
INSERT INTO DATA_StatusListText VALUES (131, 131, '%', '%');
INSERT INTO DATA_StatusListText VALUES (132, 132, 'Trophies', 'Trophies');
INSERT INTO DATA_StatusListText VALUES (133, 133, 'Skills used', 'Skills used');
INSERT INTO DATA_StatusListText VALUES (134, 134, 'Ranking', 'Ranking');
INSERT INTO DATA_StatusListText VALUES (135, 135, 'Ranking text in progress and not attend', 'Ranking text in progress and not attend');
INSERT INTO DATA_StatusListText VALUES (136, 136, 'Ranking text not progress day', 'Ranking text not progress day');
INSERT INTO DATA_StatusListText VALUES (137, 137, 'Ranking text not progress time', 'Ranking text not progress time');
INSERT INTO DATA_StatusListText VALUES (138, 138, 'Ranking text not progress minutes', 'Ranking text not progress minutes');
INSERT INTO DATA_StatusListText VALUES (139, 139, 'Ranking text not progress', 'Ranking text not progress');
INSERT INTO DATA_StatusListText VALUES (140, 140, 'Ranking text in progress and attend', 'Ranking text in progress and attend');
INSERT INTO DATA_StatusListText VALUES (141, 141, 'Ranking text network error', 'Ranking text network error');
INSERT INTO DATA_StatusListText VALUES (142, 142, 'Join', 'Join');
INSERT INTO DATA_StatusListText VALUES (143, 143, 'Ranking', 'Ranking');
INSERT INTO DATA_StatusListText VALUES (144, 144, 'Ranking tap 1', 'Ranking tap 1');
INSERT INTO DATA_StatusListText VALUES (145, 145, 'Ranking tap 2', 'Ranking tap 2');
INSERT INTO DATA_StatusListText VALUES (146, 146, 'Ranking tap 3', 'Ranking tap 3');
INSERT INTO DATA_StatusListText VALUES (147, 147, 'Ranking text in progress and not attend 1', 'Ranking text in progress and not attend 1');
INSERT INTO DATA_StatusListText VALUES (148, 148, 'Ranking text in progress and not attend 2', 'Ranking text in progress and not attend 2');
INSERT INTO DATA_StatusListText VALUES (149, 149, 'Ranking button', 'Ranking button');
INSERT INTO DATA_StatusListText VALUES (150, 150, 'Ranking tab rules', 'Ranking tab rules');
INSERT INTO DATA_StatusListText VALUES (151, 151, 'Ranking tab rules reward', 'Ranking tab rules reward');
INSERT INTO DATA_StatusListText VALUES (152, 152, 'Ranking tab rules reward item 1', 'Ranking tab rules reward item 1');
INSERT INTO DATA_StatusListText VALUES (153, 153, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (154, 154, 'Ranking tab rules reward item 2', 'Ranking tab rules reward item 2');
INSERT INTO DATA_StatusListText VALUES (155, 155, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (156, 156, 'Ranking tab rules reward item 3', 'Ranking tab rules reward item 3');
INSERT INTO DATA_StatusListText VALUES (157, 157, 'Value', 'Value');
INSERT INTO DATA_StatusListText VALUES (158, 158, 'Ranking tab reward text1', 'Ranking tab reward text1');
INSERT INTO DATA_StatusListText VALUES (159, 159, 'Ranking tab reward text2', 'Ranking tab reward text2');
INSERT INTO DATA_StatusListText VALUES (160, 160, 'Ranking tab rank list DPS', 'Ranking tab rank list DPS');
INSERT INTO DATA_StatusListText VALUES (161, 161, 'Ranking tab rank list tap', 'Ranking tab rank list tap');
INSERT INTO DATA_StatusListText VALUES (162, 162, 'Ranking tab rank list stage', 'Ranking tab rank list stage');
INSERT INTO DATA_StatusListText VALUES (163, 163, 'Ranking tab rank list no data', 'Ranking tab rank list no data');
INSERT INTO DATA_StatusListText VALUES (164, 164, 'Ranking text not progress day', 'Ranking text not progress day');
INSERT INTO DATA_StatusListText VALUES (165, 165, 'Ranking text not progress time', 'Ranking text not progress time');
INSERT INTO DATA_StatusListText VALUES (166, 166, 'Ranking text not progress minutes', 'Ranking text not progress minutes');
INSERT INTO DATA_StatusListText VALUES (167, 167, 'Ranking text not progress', 'Ranking text not progress');
INSERT INTO DATA_StatusListText VALUES (168, 168, 'Ranking text not progress 2', 'Ranking text not progress 2');
INSERT INTO DATA_StatusListText VALUES (169, 169, 'Ranking start', 'Ranking start');
INSERT INTO DATA_StatusListText VALUES (170, 170, 'Network error', 'Network error');
INSERT INTO DATA_StatusListText VALUES (171, 171, 'Mail box', 'Mail box');
INSERT INTO DATA_StatusListText VALUES (172, 172, 'Mail box unread', 'Mail box unread');
INSERT INTO DATA_StatusListText VALUES (173, 173, 'Mail box no message', 'Mail box no message');
INSERT INTO DATA_StatusListText VALUES (174, 174, 'Mail box button', 'Mail box button');
INSERT INTO DATA_StatusListText VALUES (175, 175, 'Mail box list button', 'Mail box list button');
INSERT INTO DATA_StatusListText VALUES (176, 176, 'Warning log in', 'Warning log in');
INSERT INTO DATA_StatusListText VALUES (177, 177, 'Warning log in text', 'Warning log in text');
INSERT INTO DATA_StatusListText VALUES (178, 178, 'Warning log in button 1', 'Warning log in button 1');
INSERT INTO DATA_StatusListText VALUES (179, 179, 'Warning log in button 2', 'Warning log in button 2');
INSERT INTO DATA_StatusListText VALUES (180, 180, 'Cloud upload text', 'Cloud upload text');
INSERT INTO DATA_StatusListText VALUES (181, 181, 'Cloud upload button', 'Cloud upload button');
INSERT INTO DATA_StatusListText VALUES (182, 182, 'Cloud download text 1', 'Cloud download text 1');
INSERT INTO DATA_StatusListText VALUES (183, 183, 'Cloud download text 2', 'Cloud download text 2');
INSERT INTO DATA_StatusListText VALUES (184, 184, 'Log out', 'Log out');
INSERT INTO DATA_StatusListText VALUES (185, 185, 'Log out text', 'Log out text');
INSERT INTO DATA_StatusListText VALUES (186, 186, 'Log out button', 'Log out button');
INSERT INTO DATA_StatusListText VALUES (187, 187, 'Server check', 'Server check');
INSERT INTO DATA_StatusListText VALUES (188, 188, 'Server check text', 'Server check text');
INSERT INTO DATA_StatusListText VALUES (189, 189, 'Server check time', 'Server check time');
INSERT INTO DATA_StatusListText VALUES (190, 190, 'Server check link', 'Server check link');
INSERT INTO DATA_StatusListText VALUES (191, 191, 'Server check button', 'Server check button');
INSERT INTO DATA_StatusListText VALUES (192, 192, 'New update type1', 'New update type1');
INSERT INTO DATA_StatusListText VALUES (193, 193, 'New update type1 text', 'New update type1 text');
INSERT INTO DATA_StatusListText VALUES (194, 194, 'New update type1 button1', 'New update type1 button1');
INSERT INTO DATA_StatusListText VALUES (195, 195, 'New update type1 button2', 'New update type1 button2');
INSERT INTO DATA_StatusListText VALUES (196, 196, 'New update type2', 'New update type2');
INSERT INTO DATA_StatusListText VALUES (197, 197, 'New update type2 text', 'New update type2 text');
INSERT INTO DATA_StatusListText VALUES (198, 198, 'New update type2 button', 'New update type2 button');
INSERT INTO DATA_StatusListText VALUES (199, 199, 'Block user', 'Block user');
INSERT INTO DATA_StatusListText VALUES (200, 200, 'Block user text', 'Block user text');
INSERT INTO DATA_StatusListText VALUES (201, 201, 'Block user link', 'Block user link');
INSERT INTO DATA_StatusListText VALUES (202, 202, 'Update network', 'Update network');
INSERT INTO DATA_StatusListText VALUES (203, 203, 'Update network text', 'Update network text');
INSERT INTO DATA_StatusListText VALUES (204, 204, 'Block user button', 'Block user button');
INSERT INTO DATA_StatusListText VALUES (205, 205, 'Auto quest', 'Auto quest');
INSERT INTO DATA_StatusListText VALUES (206, 206, 'Tap for gold', 'Tap for gold');
INSERT INTO DATA_StatusListText VALUES (207, 207, 'Level up your hero', 'Level up your hero');
INSERT INTO DATA_StatusListText VALUES (208, 208, 'Tap to attack', 'Tap to attack');
INSERT INTO DATA_StatusListText VALUES (209, 209, 'Hire a hero', 'Hire a hero');
INSERT INTO DATA_StatusListText VALUES (210, 210, 'Learn a skill', 'Learn a skill');
INSERT INTO DATA_StatusListText VALUES (211, 211, 'Get equipment', 'Get equipment');
INSERT INTO DATA_StatusListText VALUES (212, 212, 'Buy gold', 'Buy gold');
INSERT INTO DATA_StatusListText VALUES (213, 213, 'Rebirth', 'Rebirth');
INSERT INTO DATA_StatusListText VALUES (214, 214, 'Get a relic', 'Get a relic');
INSERT INTO DATA_StatusListText VALUES (215, 215, 'Start a quest', 'Start a quest');
INSERT INTO DATA_StatusListText VALUES (216, 216, 'Unlock auto quest', 'Unlock auto quest');
INSERT INTO DATA_StatusListText VALUES (217, 217, 'Rebirth reminder', 'Rebirth reminder');
INSERT INTO DATA_StatusListText VALUES (218, 218, 'Rebirth reminder text', 'Rebirth reminder text');
INSERT INTO DATA_StatusListText VALUES (219, 219, 'Rebirth reminder button', 'Rebirth reminder button');
INSERT INTO DATA_StatusListText VALUES (220, 220, 'Rebirth tip', 'Rebirth tip');
INSERT INTO DATA_StatusListText VALUES (221, 221, 'Rebirth tip text', 'Rebirth tip text');
INSERT INTO DATA_StatusListText VALUES (222, 222, 'Rebirth tip button', 'Rebirth tip button');
INSERT INTO DATA_StatusListText VALUES (223, 223, 'Equip gatcha text', 'Equip gatcha text');
INSERT INTO DATA_StatusListText VALUES (224, 224, 'Relic list text', 'Relic list text');

-- DATA_NetworkEventSetting: event list (SetAddContentsUI)
CREATE TABLE DATA_NetworkEventSetting (
    UID INTEGER,
    EVENT_CODE TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    ICON TEXT,
    DESC_K TEXT,
    DESC_E TEXT,
    TERM INTEGER,
    START_TIME TEXT,
    START_WEEK INTEGER,
    REPEAT_CYCLE INTEGER,
    ACTIVATION INTEGER
);
INSERT INTO DATA_NetworkEventSetting VALUES (1, 'EV01', 'Weekend Event', 'Weekend Event', 'icon_event_01', 'More gold on weekends', 'More gold on weekends', 48, '0', 6, 7, 0);

-- DATA_EventReward: not read by the scripts
CREATE TABLE DATA_EventReward (
    UID INTEGER,
    EVENT_CODE TEXT,
    NAME_K TEXT,
    NAME_E TEXT,
    ITEM INTEGER,
    VALUE INTEGER,
    CON_VAL1 INTEGER,
    CON_VAL2 INTEGER
);
INSERT INTO DATA_EventReward VALUES (1, 'EV01', 'Weekend Gold', 'Weekend Gold', 1, 10000, 0, 0);

-- DATA_Quest: quest i goes with hero i; PROGRESS_TIME s; REWARD_TYPE 1 coin, 2 garnet, 3 topaz; LVUP_COST = multiple of the hero cost; ENABLE_AUTO_QUEST_COST_VALUE = hero level whose cost it takes; MAX_LV 9999 = computed
CREATE TABLE DATA_Quest (
    SEQ INTEGER,
    ICON TEXT,
    QUEST_NAME_K TEXT,
    QUEST_NAME_E TEXT,
    PROGRESS_TIME INTEGER,
    REWARD_TYPE INTEGER,
    INCREASE_VALUE INTEGER,
    LVUP_COST INTEGER,
    ENABLE_AUTO_QUEST_COST_TYPE INTEGER,
    ENABLE_AUTO_QUEST_COST_VALUE INTEGER,
    MAX_LV INTEGER
);
INSERT INTO DATA_Quest VALUES (1, 'icon_quest_01', 'Patrol', 'Patrol', 5, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (2, 'icon_quest_02', 'Hunt', 'Hunt', 10, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (3, 'icon_quest_03', 'Herb Gathering', 'Herb Gathering', 20, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (4, 'icon_quest_04', 'Guard the Gate', 'Guard the Gate', 30, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (5, 'icon_quest_05', 'Escort', 'Escort', 60, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (6, 'icon_quest_06', 'Mine Work', 'Mine Work', 90, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (7, 'icon_quest_07', 'Bandit Raid', 'Bandit Raid', 120, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (8, 'icon_quest_08', 'Scout', 'Scout', 180, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (9, 'icon_quest_09', 'Temple Duty', 'Temple Duty', 240, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (10, 'icon_quest_10', 'Dungeon Run', 'Dungeon Run', 300, 1, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (11, 'icon_quest_11', 'Relic Search', 'Relic Search', 600, 2, 1, 2, 1, 25, 9999);
INSERT INTO DATA_Quest VALUES (12, 'icon_quest_12', 'Dragon Hoard', 'Dragon Hoard', 3600, 3, 1, 2, 1, 25, 9999);

-- DB_USER: a new player's values, one row per USER_ROW in its order
CREATE TABLE DB_USER (
    SEQ INTEGER,
    NAME TEXT,
    ACTIVE TEXT,
    VALUE TEXT,
    VALUE2 TEXT,
    VALUE3 TEXT
);
INSERT INTO DB_USER VALUES (1, 'STAGE', '0', '1', '0', '0');
INSERT INTO DB_USER VALUES (2, 'WAVE', '0', '1', '0', '0');
INSERT INTO DB_USER VALUES (3, 'GOLD', '0', '10', '0', '0');
INSERT INTO DB_USER VALUES (4, 'GARNET', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (5, 'TOPAZ', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (6, 'PRODUCT', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (7, 'BUFF_TAP', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (8, 'BUFF_CRI', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (9, 'BUFF_HERO_ATTACK', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (10, 'BUFF_HERO_CRI', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (11, 'BUFF_GOLD', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (12, 'LV', '1', '1', '0', '0');
INSERT INTO DB_USER VALUES (13, 'SKILL1', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (14, 'SKILL2', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (15, 'SKILL3', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (16, 'SKILL4', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (17, 'SKILL5', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (18, 'PRESTIGE', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (19, 'COOLTIME_SKILL1', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (20, 'COOLTIME_SKILL2', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (21, 'COOLTIME_SKILL3', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (22, 'COOLTIME_SKILL4', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (23, 'COOLTIME_SKILL5', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (24, 'HERO_ACT_01', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (25, 'HERO_ACT_02', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (26, 'HERO_ACT_03', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (27, 'HERO_ACT_04', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (28, 'HERO_ACT_05', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (29, 'HERO_ACT_06', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (30, 'HERO_ACT_07', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (31, 'HERO_ACT_08', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (32, 'HERO_ACT_09', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (33, 'HERO_ACT_10', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (34, 'HERO_ACT_11', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (35, 'HERO_ACT_12', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (36, 'CATALOG_RELIC_1', '0', '1', '0', '0');
INSERT INTO DB_USER VALUES (37, 'CATALOG_RELIC_2', '0', '2', '0', '0');
INSERT INTO DB_USER VALUES (38, 'CATALOG_RELIC_3', '0', '3', '0', '0');
INSERT INTO DB_USER VALUES (39, 'CATALOG_RELIC_4', '0', '4', '0', '0');
INSERT INTO DB_USER VALUES (40, 'CATALOG_RELIC_5', '0', '5', '0', '0');
INSERT INTO DB_USER VALUES (41, 'CATALOG_RELIC_6', '0', '6', '0', '0');
INSERT INTO DB_USER VALUES (42, 'TIME_QUIT', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (43, 'CATALOG_REFRESHTIME', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (44, 'ID_GAME', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (45, 'NAME_PLAYER', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (46, 'PLAY_TIME', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (47, 'EFFECT1', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (48, 'EFFECT2', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (49, 'EFFECT3', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (50, 'EFFECT4', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (51, 'EFFECT5', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (52, 'EFFECT6', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (53, 'EFFECT7', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (54, 'EFFECT8', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (55, 'PLAY_TIME_REBIRTH', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (56, 'MAX_STAGE', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (57, 'GOLD_MONSTER_KILL', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (58, 'TOTAL_REBIRTH_POINT', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (59, 'TOTAL_REBIRTH_POINT_USE', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (60, 'TOTAL_TOPAZ', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (61, 'TOTAL_TOPAZ_FREE', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (62, 'TOTAL_TOPAZ_BUY', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (63, 'TOTAL_TOPAZ_USE', '0', '0', '0', '0');
INSERT INTO DB_USER VALUES (64, 'TOTAL_ADS_VIEW', '0', '0', '0', '0');

-- DB_USER_achieve: one row per TROPHY_LIST: VALUE tiers claimed, VALUE2 highest tier reached, VALUE3 counter
CREATE TABLE DB_USER_achieve (
    SEQ INTEGER,
    NAME TEXT,
    ACTIVE TEXT,
    VALUE TEXT,
    VALUE2 TEXT,
    VALUE3 TEXT
);
INSERT INTO DB_USER_achieve VALUES (1, 'ACHIEVE_01', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (2, 'ACHIEVE_02', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (3, 'ACHIEVE_03', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (4, 'ACHIEVE_04', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (5, 'ACHIEVE_05', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (6, 'ACHIEVE_06', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (7, 'ACHIEVE_07', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (8, 'ACHIEVE_08', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (9, 'ACHIEVE_09', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (10, 'ACHIEVE_10', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (11, 'ACHIEVE_11', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (12, 'ACHIEVE_12', '0', '0', '0', '0');
INSERT INTO DB_USER_achieve VALUES (13, 'ACHIEVE_13', '0', '0', '0', '0');

-- DB_USER_equip_data: one row per DATA_Equipment row: ACTIVE 2 = owned, VALUE = level
CREATE TABLE DB_USER_equip_data (
    SEQ INTEGER,
    NAME TEXT,
    ACTIVE TEXT,
    VALUE TEXT,
    VALUE2 TEXT,
    VALUE3 TEXT
);
INSERT INTO DB_USER_equip_data VALUES (1, 'EQUIP_01', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (2, 'EQUIP_02', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (3, 'EQUIP_03', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (4, 'EQUIP_04', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (5, 'EQUIP_05', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (6, 'EQUIP_06', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (7, 'EQUIP_07', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (8, 'EQUIP_08', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (9, 'EQUIP_09', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (10, 'EQUIP_10', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (11, 'EQUIP_11', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (12, 'EQUIP_12', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (13, 'EQUIP_13', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (14, 'EQUIP_14', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (15, 'EQUIP_15', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (16, 'EQUIP_16', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (17, 'EQUIP_17', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (18, 'EQUIP_18', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (19, 'EQUIP_19', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (20, 'EQUIP_20', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (21, 'EQUIP_21', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (22, 'EQUIP_22', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (23, 'EQUIP_23', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (24, 'EQUIP_24', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (25, 'EQUIP_25', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (26, 'EQUIP_26', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (27, 'EQUIP_27', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (28, 'EQUIP_28', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (29, 'EQUIP_29', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (30, 'EQUIP_30', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (31, 'EQUIP_31', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (32, 'EQUIP_32', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (33, 'EQUIP_33', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (34, 'EQUIP_34', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (35, 'EQUIP_35', '0', '0', '0', '0');
INSERT INTO DB_USER_equip_data VALUES (36, 'EQUIP_36', '0', '0', '0', '0');

-- DB_USER_hero_data: one row per hero: ACTIVE 0 locked, 1 can be hired, 2 hired; VALUE level; VALUE2 transcend step
CREATE TABLE DB_USER_hero_data (
    SEQ INTEGER,
    NAME TEXT,
    ACTIVE TEXT,
    VALUE TEXT,
    VALUE2 TEXT,
    VALUE3 TEXT
);
INSERT INTO DB_USER_hero_data VALUES (1, 'HERO_01', '2', '1', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (2, 'HERO_02', '1', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (3, 'HERO_03', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (4, 'HERO_04', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (5, 'HERO_05', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (6, 'HERO_06', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (7, 'HERO_07', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (8, 'HERO_08', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (9, 'HERO_09', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (10, 'HERO_10', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (11, 'HERO_11', '0', '0', '0', '0');
INSERT INTO DB_USER_hero_data VALUES (12, 'HERO_12', '0', '0', '0', '0');

-- DB_USER_relics: one row per relic: ACTIVE 2 = owned, VALUE = level
CREATE TABLE DB_USER_relics (
    SEQ INTEGER,
    NAME TEXT,
    ACTIVE TEXT,
    VALUE TEXT,
    VALUE2 TEXT,
    VALUE3 TEXT
);
INSERT INTO DB_USER_relics VALUES (1, 'RELIC_01', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (2, 'RELIC_02', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (3, 'RELIC_03', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (4, 'RELIC_04', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (5, 'RELIC_05', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (6, 'RELIC_06', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (7, 'RELIC_07', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (8, 'RELIC_08', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (9, 'RELIC_09', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (10, 'RELIC_10', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (11, 'RELIC_11', '0', '0', '0', '0');
INSERT INTO DB_USER_relics VALUES (12, 'RELIC_12', '0', '0', '0', '0');
